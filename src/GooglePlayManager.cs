/*
 * Signs the player in to Google Play Games and copies the game's state to and from a single cloud
 * saved-game slot. Start sets up the platform and then starts sign-in. Save, load and the two
 * existence checks each open the slot, resolving conflicts by keeping the copy with the longest
 * playtime, and then continue in a static callback. Saving serializes InsTopObject.Ins with
 * BinaryFormatter and commits it with updated playtime metadata. Loading reads the bytes back and
 * replaces InsTopObject.Ins. Callbacks reach the UI only by finding scene objects by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class GooglePlayManager : MonoBehaviour
{
    /// <summary>
    /// Counts automatic sign-in retries made by SaveToCloud while signed out: at 0 and at 1 it
    /// retries and increments, and at 2 it returns, so there are at most two attempts.
    /// </summary>
    public int logcount;
    /// <summary>
    /// Name of the one saved-game slot shared by saving, loading and both existence checks.
    /// </summary>
    public const string SaveFileName = "MadRunnerSave";
    /// <summary>
    /// Start mark for playtime. Each SaveGame adds the time since this mark to the slot's total and
    /// then moves the mark forward, so no interval is counted twice.
    /// </summary>
    static DateTime playStartTime = DateTime.Now;
    public GooglePlayManager()
    {
    }

    void Awake()
    {
        // Keeps this component alive across scene loads, so the static callbacks' owner and its
        // login state persist.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Holds the result of the last sign-in callback. CheckLogin ignores it and asks
    /// Social.localUser instead.
    /// </summary>
    public bool bLogin
    {
        get;
        set;
    }

    void Start()
    {
        // Initialization must come first, because Activate makes PlayGamesPlatform the Social
        // backend that LoginGPGS authenticates against.
        InitGPGS(); // 초기화

        LoginGPGS();
    }

    public void InitGPGS() //초기화
    {
        // Stays false until LoginCallbackGPGS reports a result.
        bLogin = false;

        // EnableSavedGames is required for PlayGamesPlatform.Instance.SavedGame, which every save,
        // load and check path uses.
        GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().
           EnableSavedGames().
           Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

    }



    public static bool CheckLogin()
    {
        return Social.localUser.authenticated;
    }

    public void LoginGPGS() //Login
    {
        // Skips authentication when already signed in, so repeated button presses don't start
        // sign-in again.
        if (!CheckLogin())
        {
            Social.localUser.Authenticate(LoginCallbackGPGS);
        }
    }

    public void Logout()
    {
        // Signs out only when the platform itself reports an authenticated user.
        if (PlayGamesPlatform.Instance.IsAuthenticated() == true)
            PlayGamesPlatform.Instance.SignOut();
    }

    //Login을 시도했을 때 호출되는 CallBack함수
    public void LoginCallbackGPGS(bool result)
    {
        bLogin = result;
    }


    public void SaveToCloud()
    {
        if (!CheckLogin())
        {
            // Trace: logcount 0 retries and becomes 1, 1 retries and becomes 2, and 2 returns here
            // without trying.
            if (logcount > 1)
            {
                return;
            }
            logcount++;
            LoginGPGS();
        }
        else
        {
            // An automatic save runs only when aUseHeartNumber is at least 10: a value of 9
            // returns, and 10 opens the slot.
            if(InsNonGameData.Ins.aUseHeartNumber < 10)
            {
                return;
            }
            OpenSavedGame(SaveFileName, true);
        }
    }


    /// <summary>
    /// Manual save with no retry cap and no aUseHeartNumber threshold. When signed out it only
    /// starts sign-in, so the user must press again after it succeeds.
    /// </summary>
    public void SaveToCloudButton()
    {
        if (!CheckLogin())
        {
            LoginGPGS();
            Debug.Log("GoogleCloud Save - Login Fail -> Start to GPGS");
        }
        else
        {
            OpenSavedGame(SaveFileName, true);
        }
    }

    /// <summary>
    /// bSave chooses only which callback continues. Both branches read from cache or network and
    /// keep the longest-playtime copy on conflict.
    /// </summary>
    static void OpenSavedGame(string filename, bool bSave)
    {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        if (bSave == true)
        {
           savedGameClient.OpenWithAutomaticConflictResolution(
            filename,
            DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime,
            OnSavedGameOpenedToSave);
        }
        else
        {
            savedGameClient.OpenWithAutomaticConflictResolution(
             filename,
             DataSource.ReadCacheOrNetwork,
             ConflictResolutionStrategy.UseLongestPlaytime,
             OnSavedGameOpenedToRead);
        }
    }

    static void OnSavedGameOpenedToSave(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        // The metadata passed on to SaveGame is the opened slot, which CommitUpdate needs in order
        // to write.
        if (status == SavedGameRequestStatus.Success)
        {
            // handle reading or writing of saved game.
            SaveGame(game);
        }
        else
        {
            // handle error
            Debug.Log("GoogleCloud Save - Open File Fail");
        }
    }


    /// <summary>
    /// Runs only when signed in. A successful open enables the first-load button and reveals the
    /// notice's first child; a failure disables that button.
    /// </summary>
    public void checkFileExistenceRoutine()
    {
        if (CheckLogin() == true)
        {
            ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

            savedGameClient.OpenWithAutomaticConflictResolution(
                            SaveFileName,
                            DataSource.ReadCacheOrNetwork,
                            ConflictResolutionStrategy.UseLongestPlaytime,
                        onCheckFileExstence);
        }
    }

    static void onCheckFileExstence(SavedGameRequestStatus status, ISavedGameMetadata game)
    {

        if (status == SavedGameRequestStatus.Success)
        {
            // GameObject.Find returns only active objects, so each target is updated only when it
            // is present and active in the scene.
            if (GameObject.Find("GoogleCloudDataExistNotice") != null)
            {
                GameObject.Find("GoogleCloudDataExistNotice").transform.GetChild(0).gameObject.SetActive(true);
            }
            if (GameObject.Find("GoogleLoad_Button_First") != null)
            {
                GameObject.Find("GoogleLoad_Button_First").GetComponent<Button>().interactable = true;
                // Child 7 is hidden when the slot opens and shown when it fails, mirroring the
                // button's interactable flag.
                GameObject.Find("GoogleLoad_Button_First").transform.GetChild(7).gameObject.SetActive(false);
            }
        }
        else
        {
            Debug.Log("GoogleCloud Check - Open File Fail");

            if (GameObject.Find("GoogleLoad_Button_First") != null)
            {
                GameObject.Find("GoogleLoad_Button_First").GetComponent<Button>().interactable = false;
                GameObject.Find("GoogleLoad_Button_First").transform.GetChild(7).gameObject.SetActive(true);
            }
        }



    }

    /// <summary>
    /// Unlike checkFileExistenceRoutine, this opens without a login check and updates both the
    /// lobby and first-load buttons.
    /// </summary>
    public void lobbycheckFileExistenceRoutine()
    {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        savedGameClient.OpenWithAutomaticConflictResolution(
                        SaveFileName,
                        DataSource.ReadCacheOrNetwork,
                        ConflictResolutionStrategy.UseLongestPlaytime,
                    onLobbyCheckFileExstence);
    }

    static void onLobbyCheckFileExstence(SavedGameRequestStatus status, ISavedGameMetadata game)
    {

        if (status == SavedGameRequestStatus.Success)
        {
            if (GameObject.Find("GoogleLoad_Button") != null)
            {
                GameObject.Find("GoogleLoad_Button").GetComponent<Button>().interactable = true;
                GameObject.Find("GoogleLoad_Button").transform.GetChild(7).gameObject.SetActive(false);
            }
            if (GameObject.Find("GoogleLoad_Button_First") != null)
            {
                GameObject.Find("GoogleLoad_Button_First").GetComponent<Button>().interactable = true;
                GameObject.Find("GoogleLoad_Button_First").transform.GetChild(7).gameObject.SetActive(false);
            }
        }
        else
        {
            Debug.Log("GoogleCloud Check - Open File Fail");

            if (GameObject.Find("GoogleLoad_Button_First") != null)
            {
                GameObject.Find("GoogleLoad_Button_First").GetComponent<Button>().interactable = false;
                GameObject.Find("GoogleLoad_Button_First").transform.GetChild(7).gameObject.SetActive(true);
            }

            if (GameObject.Find("GoogleLoad_Button") != null)
            {
                GameObject.Find("GoogleLoad_Button").GetComponent<Button>().interactable = false;
                GameObject.Find("GoogleLoad_Button").transform.GetChild(7).gameObject.SetActive(true);
            }
        }



    }


    static void SaveGame(ISavedGameMetadata game)
    {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        DateTime current = DateTime.Now;
        SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();

        // Example: with the mark at 10:00, a save at 10:30 gives 30 minutes and moves the mark to
        // 10:30, so a save at 10:45 adds 15 minutes.
        TimeSpan diff = current.Subtract(playStartTime);
        playStartTime = current;

        // Adds to the playtime already stored in the slot, which is the value the
        // UseLongestPlaytime conflict strategy compares.
        TimeSpan newPlayedTime = game.TotalTimePlayed.Add(diff);

        builder = builder
           .WithUpdatedPlayedTime(newPlayedTime)
           .WithUpdatedDescription("Saved game at " + DateTime.Now);

        if (GameObject.Find("GoogleCloudSave_LoadPopup") != null)
        {
            // Shows the popup's first child before serialization and commit begin. Nothing in this
            // path hides it again.
            GameObject.Find("GoogleCloudSave_LoadPopup").transform.GetChild(0).gameObject.SetActive(true);
        }


        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

        // refreshData runs immediately before serialization, so the bytes reflect the state after
        // that call.
        InsTopObject.Ins.refreshData();
        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        bf.Serialize(stream, InsTopObject.Ins);

        // Write the save game changes.
        SavedGameMetadataUpdate updatedMetadata = builder.Build();
        // The whole serialized object is written as the slot's data. The outcome is only logged by
        // OnSavedGameWritten.
        savedGameClient.CommitUpdate(
          game, updatedMetadata, stream.ToArray(), OnSavedGameWritten);
    }

    static void OnSavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            Debug.Log("GoogleCloud Save - Success");
        }
        else
        {
            Debug.Log("GoogleCloud Save - Fail");
            // handle error
        }
    }

    public void LoadFromCloud()
    {
        if (!CheckLogin())
        {
            LoginGPGS();
            Debug.Log("GoogleCloud Load - Login Fail -> Start to GPGS");
        }
        else
        {
            // Starts the read chain: open the slot, then read its bytes, then deserialize them.
            OpenSavedGame(SaveFileName, false);

        }
    }

    static void OnSavedGameOpenedToRead(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // handle reading or writing of saved game.
            LoadGameData(game);
        }
        else
        {
            // handle error
            Debug.Log("GoogleCloud Load - Open File Fail");
        }
    }

    static void LoadGameData(ISavedGameMetadata game)
    {
        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        // Reading is a second asynchronous step after opening. The data arrives only in
        // OnSavedGameDataRead.
        savedGameClient.ReadBinaryData(game, OnSavedGameDataRead);
    }

    static void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            Debug.Log("GoogleCloud Load - ReadFile Success");

            if (GameObject.Find("GoogleCloudSave_LoadPopup") != null)
            {
                GameObject.Find("GoogleCloudSave_LoadPopup").transform.GetChild(0).gameObject.SetActive(true);
            }

            InsTopObject.Ins = new InsTopObject();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream stream = new System.IO.MemoryStream(data);
            // Replaces the shared instance with the deserialized one, so other code holding the
            // old reference keeps stale data.
            InsTopObject.Ins = (InsTopObject)bf.Deserialize(stream);

            // Both calls run only after InsTopObject.Ins holds the loaded object, so they see
            // cloud data rather than the previous state.
            SaveAndLoadData.InsSaveLoad.loadCloudData();

            InsDonDestroy.Ins.getFileSizeFromServer();
        }
        else
        {
            // handle error
            Debug.Log("GoogleCloud Load - ReadFile Fail");
        }
    }
}
