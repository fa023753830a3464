/*
 * Survives scene loads and holds shared timing state: it records the system language on Awake,
 * refills hearts in Update while fewer than 5 remain, and keeps when reward ads were last shown.
 * getFileSizeFromServer opens the Play Games save named by GooglePlayManager, and the two
 * callbacks chain open then read, storing the byte count in FileSize.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;

/// <summary>Kept across scenes: language, fonts, ad reward times, the heart refill.</summary>
public class InsDonDestroy : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; PlayerMove and LobbyManager write through it, so this object must have woken
    /// before they pay rewards.
    /// </summary>
    public static InsDonDestroy Ins;

    public SystemLanguage SystemLanguage_;
    public int HeartWaitingTime = 120;
    public Font NormalFont;
    public Font KoreanFont;

    /// <summary>
    /// MinValue until a reward ad is stamped with DateTime.Now.
    /// </summary>
    private DateTime RewardAdsShowedTime = DateTime.MinValue;
    private DateTime WinnerRewardAdsShowedTime = DateTime.MinValue;
    private int FileSize = 0;

    public DateTime aRewardAdsShowedTime
    {
        set { RewardAdsShowedTime = value; }
        get { return RewardAdsShowedTime; }
    }

    public DateTime aWinnerRewardAdsShowedTime
    {
        set { WinnerRewardAdsShowedTime = value; }
        get { return WinnerRewardAdsShowedTime; }
    }

    /// <summary>Size in bytes of the cloud save, read by getFileSizeFromServer.</summary>
    public int aFileSize
    {
        set { FileSize = value; }
        get { return FileSize; }
    }

    void Awake()
    {
        Ins = this;
        DontDestroyOnLoad(gameObject);
        SystemLanguage_ = Application.systemLanguage;
    }

    void Update()
    {
        // Accrued time is kept, not reset, when hearts reach 5 by other means, so the next wait
        // starts part done.
        if (InsCommon.Ins.aIsWaitingHeart)
        {
            InsCommon.Ins.aAccureTime += Time.deltaTime;
            // With 120 seconds and 0.5-second frames the heart comes on the 240th frame; any
            // overshoot is dropped by the reset to 0.
            if (InsCommon.Ins.aAccureTime >= HeartWaitingTime)
            {
                InsCommon.Ins.changeHeart(1);
                InsCommon.Ins.aAccureTime = 0;
            }
        }
    }

    public void getFileSizeFromServer()
    {
        // The result comes through the callbacks; FileSize changes only after a successful read.
        PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(
            GooglePlayManager.SaveFileName,
            DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime,
            onFileSizeOpened);
    }

    void onFileSizeOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(game, onFileSizeRead);
        }
        else
        {
            Debug.Log("GoogleCloud FileSize - Open File Fail");
        }
    }

    void onFileSizeRead(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // On any failure the previous size stays.
            FileSize = data.Length;
            Debug.Log("GoogleCloud FileSize - " + FileSize + " bytes");
        }
        else
        {
            Debug.Log("GoogleCloud FileSize - ReadFile Fail");
        }
    }
}
