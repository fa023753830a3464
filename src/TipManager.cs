/*
 * Picks one tip at random for getTip, which is null until then; Range's exclusive top keeps the
 * index in bounds, and an empty list throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class TipManager : MonoBehaviour
{
    /// <summary>Each tip is "title\nline\nline".</summary>
    public List<string> Tips = new List<string>();

    string Tip;

    public void setRandomTip()
    {
        Tip = Tips[Random.Range(0, Tips.Count)];
    }

    public string getTip()
    {
        return Tip;
    }
}
