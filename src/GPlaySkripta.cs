/*
 * Connects the game to Google Play Games. It configures and activates the platform with saved
 * games turned on, and signs the player in, doing so automatically on start when a PlayerPrefs
 * marker from an earlier sign-in exists. It also reports scores and achievements and saves or
 * loads player data in the cloud. Sign-in state is kept in Logovan and the "LogovanSaGoogle" key,
 * which the sign-in paths set and IzlogujSe clears. Cloud saving is a callback chain: a selection
 * UI or a named open leads to SavedGameOpened, which reads mSaving to either commit
 * SaveGame.control's bytes with metadata or read bytes back into ProcessCloudData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;
public class GPlaySkripta : MonoBehaviour
    {
    
        /// <summary>
        /// Set to true by LogovanCallback, by the already-authenticated branch of LogujSe and by
        /// ShowLeaderBoard, and set to false by IzlogujSe. It gates AutoSave, SaveToCloud,
        /// SettingsProvera and OtkljucajAch, while SendScore checks the platform's own
        /// authenticated flag instead.
        /// </summary>
        private bool Logovan;
        /// <summary>
        /// One-shot request: when true, the next LogovanJe fetches saved games for the login dialog
        /// and clears the flag, so later sign-ins do not fetch again.
        /// </summary>
        public bool loadujIgruPoLoginu;
        /// <summary>
        /// Must carry a LoginDijalogGoogleGameServices component. FetchCallback reports to it and
        /// skips reporting when this is null.
        /// </summary>
        public Transform LogintoSaveloadgame;
        /// <summary>
        /// Used only while scene index 1 is loaded. It receives the UlogovaoSe and IzlogovaoSe
        /// messages, and its Settings_Ekran component receives the has-saves answer.
        /// </summary>
        public GameObject  SettingsEkran;
        /// <summary>
        /// True while LogujSe waits for authentication. Both the success and failure paths reset
        /// it, so the guard in Start does not keep blocking.
        /// </summary>
        private bool loguje_se;

        
        /// <summary>
        /// The platform is initialized and activated before any Social call here so that those
        /// calls go to Play Games. EnableSavedGames is what FetchAllSavedGames and the save and
        /// load methods below depend on.
        /// </summary>
        void Start () {    
            
            if (Logovan || loguje_se)
            {
                Debug.LogWarning("Ignoring repeated call to Authenticate().");
                return;
            }

           
          
           
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
                .EnableSavedGames() // enables saved game API
                .Build();
            PlayGamesPlatform.InitializeInstance(config);             
            // recommended for debugging:
            PlayGamesPlatform.DebugLogEnabled = true;			
            // Activate the Google Play Games platform
            PlayGamesPlatform.Activate();


            // The key is written on every successful sign-in and deleted by IzlogujSe, so this
            // resumes an earlier session without the player pressing sign in again.
            if (PlayerPrefs.HasKey("LogovanSaGoogle"))
            {
                LogujSe();
            }

        }
        public void pom1()
        {

        }
        public void pom2()
        {

        }

        /// <summary>
        /// Reads the platform state directly, so it can be true before a callback has set Logovan.
        /// </summary>
        public bool JelLogovan()
        {
            return Social.localUser.authenticated;
        }

        /// <summary>
        /// Only the signed-in branch has an effect, because NijeLogovan is empty.
        /// </summary>
        public void ProveriSignIn()
        {
            if(JelLogovan())
            {
                LogovanJe();
            }
            else
            {
                NijeLogovan();
            }
        }


        /// <summary>
        /// Reached from each successful sign-in in LogujSe and LogovanCallback. It fetches from the
        /// network only, and only once per request made through loadujIgruPoLoginu.
        /// </summary>
        private void LogovanJe()
        {
            if(loadujIgruPoLoginu)
            {
                loadujIgruPoLoginu = false;
                ((PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames(DataSource.ReadNetworkOnly, FetchCallback);
            }
        }
        private void NijeLogovan()
        {
            
        }
        /// <summary>
        /// Maps the fetch result onto the login dialog: one or more saves calls ImaLoadIgre, zero
        /// saves calls Quit, and any failure status calls GreskaKodLogovanja.
        /// </summary>
        private void FetchCallback(SavedGameRequestStatus status, List<ISavedGameMetadata> game)
        {
            if (status == SavedGameRequestStatus.Success)
            {
                if (game.Count > 0)
                {
                    if(LogintoSaveloadgame!=null)
                    {
                        LogintoSaveloadgame.GetComponent<LoginDijalogGoogleGameServices>().ImaLoadIgre();
                    }
                }
                else
                {
                    if (LogintoSaveloadgame != null)
                    {
                        LogintoSaveloadgame.GetComponent<LoginDijalogGoogleGameServices>().Quit();
                    }
                }
            }
            else
            {
                if (LogintoSaveloadgame != null)
                {
                    LogintoSaveloadgame.GetComponent<LoginDijalogGoogleGameServices>().GreskaKodLogovanja();
                }
            }
        }


        /// <summary>
        /// When signed in, the answer arrives later through FetchCallback2. Otherwise false is
        /// reported immediately.
        /// </summary>
        public void SettingsProvera()
        {
                if (Logovan)
                {
                    ((PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames(DataSource.ReadNetworkOnly, FetchCallback2);
                }
                else
                {
                    ImaSaveove(false);
                }
        }

        /// <summary>
        /// Forwards only when scene index 1 is loaded; calls made in any other scene are dropped.
        /// </summary>
        private void ImaSaveove(bool imasaveove)
        {
            if (Application.loadedLevel == 1)
            {
                SettingsEkran.transform.GetComponent<Settings_Ekran>().ImaSaveove(imasaveove);

            }
        }

        
        /// <summary>
        /// A failed fetch is reported the same way as an empty list, so the settings screen
        /// receives false in both cases.
        /// </summary>
        private void FetchCallback2(SavedGameRequestStatus status, List<ISavedGameMetadata> game)
        {
            if (status == SavedGameRequestStatus.Success)
            {
                if (game.Count > 0)
                {
                    ImaSaveove(true);
                }
                else
                {
                    ImaSaveove(false);
                }
            }
            else
            {

                ImaSaveove(false);
            }
        }

        /// <summary>
        /// Clears both local sign-in markers before signing out, so Start will not sign in
        /// automatically on the next launch.
        /// </summary>
        public void IzlogujSe()
        {
            Logovan = false;
            PlayerPrefs.DeleteKey("LogovanSaGoogle");
            ((PlayGamesPlatform) Social.Active).SignOut();
            if (Application.loadedLevel == 1)
            {
                SettingsEkran.SendMessage("IzlogovaoSe");
            }
          
        }
        /// <summary>
        /// When not yet authenticated, a failure still starts ProveraLogovanjaKorutina, which polls
        /// in case authentication finishes after the callback reported failure. When already
        /// authenticated, it runs the same steps as LogovanCallback inline, except that the
        /// settings message here does not require a receiver.
        /// </summary>
        public void LogujSe()
        {

        // The same call comes before the leaderboard UI and the cloud save and load UI.
        Komunikacija.Sistem.ZabraniChathead();
            loguje_se = true; 
            if (!Social.localUser.authenticated)
            {
                Social.localUser.Authenticate((success) =>
                {
                    if (success)
                    {
                        LogovanCallback();
                    }
                    else
                    {
                        loguje_se = false;
                        NijeLogovan();
                        StartCoroutine(ProveraLogovanjaKorutina());
                    }
                    
                });
               
            }
            else
            {
                LogovanJe();
                Logovan = true;
                PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
                if (Application.loadedLevel == 1)
                {
                    SettingsEkran.SendMessage("UlogovaoSe", SendMessageOptions.DontRequireReceiver);
                }
               
                loguje_se = false;
            }
        }

        /// <summary>
        /// Polls up to ten times at 0.5 second intervals, about 5 seconds in total. The first time
        /// JelLogovan is true, it runs LogovanCallback once and stops. If the player is still not
        /// signed in after ten tries, it ends with no further action.
        /// </summary>
        IEnumerator ProveraLogovanjaKorutina()
        {
            for(int i=0;i<10;i++)
            {
                if(!JelLogovan())
                {
                    NijeLogovan();
                    yield return new WaitForSeconds(0.5f);
                }
                else
                {
                    LogovanCallback();
                    yield return null;
                    break;
                }
            }
        }

        /// <summary>
        /// Marks the player as signed in, stores the marker that Start checks on the next launch,
        /// and notifies the settings screen when scene 1 is loaded. That SendMessage requires a
        /// receiver. Finally it clears loguje_se.
        /// </summary>
        private void LogovanCallback()
        {
            LogovanJe();
            Logovan = true;
            PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
            if (Application.loadedLevel == 1)
            {
                SettingsEkran.SendMessage("UlogovaoSe");
            }
            loguje_se = false;
        }


        /// <summary>
        /// ach indexes AchIDs, so valid values are 0 to 4. It reports 100 percent progress and
        /// ignores the result.
        /// </summary>
        public void OtkljucajAch(int ach)
        {
                if (Logovan)
                {
                    Social.ReportProgress(AchIDs[ach], 100.0f, (bool success) =>
                    {
                        
                    });
                }
        }

      
        void Update () 
        {
        }
        
        /// <summary>
        /// Indexed by the leader argument of SendScore and by ShowLeaderBoard; valid indices are 0
        /// to 8.
        /// </summary>
        string[] LeaderBoardIds = new string[] {"LEADERBOARD_ID_1",
                                                "LEADERBOARD_ID_2",
                                                "LEADERBOARD_ID_3",
                                                "LEADERBOARD_ID_4",
                                                "LEADERBOARD_ID_5",
                                                "LEADERBOARD_ID_6",
                                                "LEADERBOARD_ID_7",
                                                "LEADERBOARD_ID_8",
                                                "LEADERBOARD_ID_9",
                                                };
        /// <summary>
        /// Indexed by OtkljucajAch; valid indices are 0 to 4.
        /// </summary>
        string []AchIDs = new string[] {"ACHIEVEMENT_ID_1",
                                        "ACHIEVEMENT_ID_2",
                                        "ACHIEVEMENT_ID_3",
                                        "ACHIEVEMENT_ID_4",
                                        "ACHIEVEMENT_ID_5"};  
		public void SendScore(int score,int leader)
		{
            Debug.Log("igrica br: " + leader + " salje skor: " + score);
        if(Social.localUser.authenticated)
        {
            		// The score is reported only when the platform says the user is authenticated,
            		// and the outcome is ignored.
            		Social.ReportScore (score, LeaderBoardIds[leader], (bool success) => 
                    {
                     
                        
                    });
        }
		}
		
		/// <summary>
		/// When not signed in, it authenticates first. On success it sets Logovan and the
		/// PlayerPrefs marker, then shows the board. Unlike LogovanCallback, it neither runs
		/// LogovanJe nor notifies the settings screen. A failure is only logged.
		/// </summary>
		public void ShowLeaderBoard(int indexLeaderboard)
		{

        Komunikacija.Sistem.ZabraniChathead();
            Debug.Log("prikazi leaderboard " + indexLeaderboard);
            if (Social.localUser.authenticated)
            {
                ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[indexLeaderboard]);
            }
            else
            {
                Social.localUser.Authenticate((success) =>
                {
                    if (success)
                    {
                        Logovan = true;
                        PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
                        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[indexLeaderboard]);
                    }
                    else
                    {
                        Debug.Log("greska u logovanju");
                    }

                });
            }
	    }

        /// <summary>
        /// Manual save: loads the cover image first, then passes null so that SaveToCloud shows the
        /// selection UI instead of opening a fixed name.
        /// </summary>
        public void _SaveToCloud()
        {
        Komunikacija.Sistem.ZabraniChathead();
            CaptureScreenshot();
            SaveToCloud(null);
        }

        public void _LoadFromCloud()
        {
        Komunikacija.Sistem.ZabraniChathead();
            LoadFromCloud();
        }
        /// <summary>
        /// Target name for AutoSave. SavedGameOpened also overwrites it with the name of any save
        /// opened for loading, so later autosaves go to that file.
        /// </summary>
        private string mAutoSaveName = "Autosave";
        public void AutoSave()
        {
            if (Logovan)
            {
                SaveToCloud(mAutoSaveName);
            }
        }
        
        /// <summary>
        /// Null data returns without touching local progress. Otherwise the bytes replace player
        /// data through SaveGame.control, and scene 0 is reloaded to apply them.
        /// </summary>
        private void ProcessCloudData(byte[] cloudData)
        {
            if (cloudData == null)
            {
                Debug.Log("No data saved to the cloud yet...");
                return;
            }
            
            Debug.Log("Decoding cloud data from bytes. cloudData lenght = "+cloudData.Length);
            
                SaveGame.control.SetPlayerData(cloudData);
                Debug.Log("Merging with existing game progress.");
                Application.LoadLevel(0);
        }
        
        

        /// <summary>
        /// Clears mSaving so that SavedGameOpened reads instead of writes. The UI lists at most 1
        /// save, offers no create-new option and allows deleting.
        /// </summary>
        public void LoadFromCloud()
        {
            Debug.Log("Loading game progress from the cloud.");
            // display the list of saved games:
            mSaving = false;
            ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Select saved game to load", 1, false, true,
                SavedGameSelected);
        }
        
        /// <summary>
        /// Does nothing unless Logovan is true. With null, it shows the selection UI: up to 4
        /// saves, with create and delete allowed. Otherwise it opens the named file directly. Both
        /// paths keep the conflicting version with the longest playtime and continue in
        /// SavedGameOpened.
        /// </summary>
        void SaveToCloud(string filename)
        {
            if (Logovan)
            {
                Debug.Log("Saving progress to the cloud...");
                mSaving = true;
                if (filename == null)
                {
                    ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Save game progress", 4, true, true,
                    SavedGameSelected);
                }
                else
                {
                    ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork,
                    ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
                }
            }
        }
        
        /// <summary>
        /// Serves both the save UI and the load UI. When saving and the chosen entry has no
        /// filename, a name is built from "save" followed by the current time's ToBinary value as a
        /// long integer. A cancel or error is only logged.
        /// </summary>
        public void SavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
        {
            if (status == SelectUIStatus.SavedGameSelected)
            {
                
                string filename = game.Filename;
                Debug.Log("opening saved game:  " + game);
                if (mSaving)
                {
                    if (filename == null || filename.Length == 0)
                    {
                        filename = "save" + System.DateTime.Now.ToBinary();
                    }
                }
                
                ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
                
            }
            else
            {
                // handle error
                Debug.LogWarning("Error selecting save game: " + status);
                
            }
            
        }
        
        /// <summary>
        /// Copies the string's UTF-16 code units as raw bytes, two per char; for example, "ab"
        /// becomes 4 bytes.
        /// </summary>
        public byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
        
        /// <summary>
        /// Reverses GetBytes: the byte count is halved to give the char count, so 4 bytes become 2
        /// chars.
        /// </summary>
        public string GetString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }
        
        /// <summary>
        /// When saving, it builds metadata and commits SaveGame.control's bytes, with
        /// SavedGameWritten reporting the outcome. When loading, it remembers the file as the
        /// autosave target and reads its bytes into SavedGameLoaded.
        /// </summary>
        public void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
        {
            if (status == SavedGameRequestStatus.Success)
            {
                
                if (mSaving)
                {
                    byte[] pngData = null;
                    if (mScreenImage != null)
                    {
                        pngData = mScreenImage.EncodeToPNG();
                    }
                    
                    Debug.Log("Saving to " + game);
                    byte[] data = SaveGame.control.GetPlayerData();
                    string desc = string.Empty;
                    // Files named like the autosave get its name as a prefix, so the two kinds of
                    // save can be told apart in the picker.
                    if(game.Filename==mAutoSaveName)
                    {
                        desc = mAutoSaveName + " Level : " + Leveli_Glavna.trenutni_nivo + " at " + DateTime.Now;
                    }else
                    {
                        desc = "Level : " + Leveli_Glavna.trenutni_nivo + " at " + DateTime.Now;
                    }
                    
                    
                    // For example, a stored 3725.5 becomes 1 h 2 min 5.5 s; a missing key gives
                    // zero played time.
                    float vreme=PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji",0f);
                    TimeSpan t = TimeSpan.FromSeconds( vreme );
                    
                    
                    SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder()
                    .WithUpdatedPlayedTime(t)
                    .WithUpdatedDescription(desc);
                    if (pngData != null)
                    {
                        Debug.Log("Save image of len " + pngData.Length);
                        builder = builder.WithUpdatedPngCoverImage(pngData);
                    }
                    else
                    {
                        Debug.Log("No image avail");
                    }
                    SavedGameMetadataUpdate updatedMetadata = builder.Build();
                    
                    ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, data, SavedGameWritten);
                }
                else
                {
                    mAutoSaveName = game.Filename;
                    ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, SavedGameLoaded);
                }
            }
            else
            {
                
                Debug.LogWarning("Error opening game: " + status);
            }
        }
        
        /// <summary>
        /// Only a success status passes the data on. ProcessCloudData still handles null data.
        /// </summary>
        public void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
        {
            if (status == SavedGameRequestStatus.Success)
            {
                Debug.Log("SaveGameLoaded, success=" + status);
                ProcessCloudData(data);
            }
            else
            {
                // handle error
                Debug.LogWarning("Error reading game: " + status);
            }
        }
        
        /// <summary>
        /// Only logs the outcome; nothing else depends on it.
        /// </summary>
        public void SavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
        {
            if (status == SavedGameRequestStatus.Success)
            {
                Debug.Log("Game " + game.Description + " written");
            }
            else
            {
                // handle error
                Debug.LogWarning("Error saving game: " + status);
            }
        }
        
        
        /// <summary>
        /// SaveToCloud sets this to true and LoadFromCloud sets it to false before the async chain
        /// starts, and later callbacks read it. Starting another save or load before one finishes
        /// therefore changes the branch the earlier chain takes.
        /// </summary>
        private bool mSaving = false;
        /// <summary>
        /// Cover image for the next commit. It persists once loaded, so AutoSave includes whatever
        /// image was last loaded, or none if CaptureScreenshot has not run.
        /// </summary>
        private Texture2D mScreenImage;
        static Action<bool> TrebaSyncNaCloud;
        static Action<bool> TrebaSyncSaCloud;
        /// <summary>
        /// Loads a Texture2D resource named "save" rather than capturing the screen; the result is
        /// null if the resource is missing or is not a texture.
        /// </summary>
        public void CaptureScreenshot()
        {
            mScreenImage = Resources.Load("save") as Texture2D;
        }
        
    }
