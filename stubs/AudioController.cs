// Stand-in for the AudioController asset-store audio kit, not the kit: no sound; it keeps the
// category volumes and whether music is paused, and logs what it plays.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
    static readonly Dictionary<string, float> volumes = new Dictionary<string, float>();

    public static IReadOnlyDictionary<string, float> categoryVolumes { get { return volumes; } }

    public static bool isMusicPaused { get; private set; }
    public static string lastPlayed { get; private set; }

    internal static void Reset()
    {
        volumes.Clear();
        isMusicPaused = false;
        lastPlayed = null;
    }

    public static void Play(string audioID)
    {
        lastPlayed = audioID;
        Debug.Log("AudioController plays " + audioID);
    }

    public static void SetCategoryVolume(string name, float volume)
    {
        volumes[name] = volume;
    }

    public static void PauseMusic()
    {
        isMusicPaused = true;
    }

    public static void UnpauseMusic()
    {
        isMusicPaused = false;
    }
}
