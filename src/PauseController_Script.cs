/*
 * Draws the pause menu and the in-game pause button through OnGUI. Everything is laid out in a
 * 1024x768 reference space and scaled to the real screen. The static paused flag chooses between
 * two modes. While paused, time is frozen, one ad is shown per pause, and the Resume, Restart and
 * Home buttons are handled. While a run is active, as read from the static Horse_Run flags, the
 * pause button and three label textures are shown. Music and click sounds go by SendMessage to the
 * StartUpSoundController_Script found in Start.
 */
using UnityEngine;
using Heyzap;
using StartApp;
using UnityEngine.Advertisements;

public class PauseController_Script : MonoBehaviour
{

    /// <summary>
    /// These are the reference width and height that every Rect in OnGUI uses.
    /// </summary>
    float originalWidth;
    float originalHeight;
    Vector3 scale;
    public  GUISkin skin;
    public  GUISkin skin2;
    public static bool paused;
    public bool resumed;
    public bool restarted;
    public bool called_mainMenu;
    public Texture LoadingTexture;
    public bool isTrueGUI;
    public bool PauseGameplayMusic;
    public bool isSHowlabel;
    public GUITexture TimerLableTexture;
    public GUITexture HurdelLableTexture;
    public GUITexture FaultLableTexture;
    public bool adBool;
    public StartUpSoundController_Script startUpSoundController;


    public PauseController_Script ()
    {
        originalWidth = 1024f;
        originalHeight = 768f;
    }

    public void Start ()
    {

        adBool = true;
        // Every later SendMessage goes through this reference.
        startUpSoundController = (StartUpSoundController_Script)FindObjectOfType (typeof(StartUpSoundController_Script));
        isSHowlabel = false;
    }

    public void Update ()
    {
   
    }

    public void OnGUI ()
    {
        // For example, a 2048x1536 screen gives a scale of (2,2), so a button at x 360 is drawn at
        // 720.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
        GUI.skin.button.fontSize = 30;
        if (paused) {

            GUI.skin = skin;
            // With timeScale at 0, time-driven gameplay is frozen; each of the three exit paths
            // sets it back to 1.
            Time.timeScale = 0;
            GUI.Box (new Rect (0, 0, originalWidth, originalHeight), string.Empty);
     
            // adBool allows one ad per pause, and resuming clears it. Unity Ads is tried first,
            // then the Heyzap interstitial, then StartApp. StartApp's loadAd runs whichever one
            // was shown.
            if (adBool) {
                
                if (Advertisement.IsReady ()) {
                    Advertisement.Show ();
                } else if (HZInterstitialAd.isAvailable ()) {
                    HZInterstitialAd.Show ();
                } else {
                    
                    StartAppWrapper.showAd ();
                
                }
                
                StartAppWrapper.loadAd ();  
                adBool = false;
            }
     
            //Resume button
            if (GUI.Button (new Rect (360, 320, 300, 57), string.Empty, GUI.skin.GetStyle ("Resume"))) {
                resumed = true;
            }

            if (GUI.Button (new Rect (360, 520, 300, 57), string.Empty, GUI.skin.GetStyle ("Restart"))) {
                restarted = true;
            }

            if (GUI.Button (new Rect (360, 420, 300, 57), string.Empty, GUI.skin.GetStyle ("Home"))) {
                called_mainMenu = true;
            }

            // The button flags are acted on in the same OnGUI pass that sets them.
            if (resumed) {
                Time.timeScale = 1;
                isSHowlabel = false;
                adBool = true;
                if (PlayerPrefs.GetInt ("sound") == 1) {
                    // Gameplay music resumes and the click plays only when the "sound" setting is 1.
                    startUpSoundController.SendMessage ("setRunningMusic");
                    startUpSoundController.SendMessage ("playButtonSound");
                }
                resumed = false;
                paused = false;
            }

            if (restarted) {
                Time.timeScale = 1;
                if (PlayerPrefs.GetInt ("sound") == 1) {
                    startUpSoundController.SendMessage ("playButtonSound");
                }
                restarted = false;
                // The new scene loads, and isTrueGUI covers the screen with the loading texture
                // until it does.
                Application.LoadLevel ("LoadingScene");
                paused = false;	
                isTrueGUI = true;
            }

            if (called_mainMenu) {
               
                Time.timeScale = 1;
                if (PlayerPrefs.GetInt ("sound") == 1) {
                    startUpSoundController.SendMessage ("playButtonSound");
                }
                Application.LoadLevel ("StartUp_Scene");
                paused = false;	
                isTrueGUI = true;
            }
          
           

            // PauseGameplayMusic makes the pause message go out once per pause; the gameplay
            // branch sends the resume message once and clears the flag.
            if (!PauseGameplayMusic) {
                startUpSoundController.SendMessage ("pauseGamePlayBGMusic");
                PauseGameplayMusic = true;
            }
            
        } else if (Horse_Run.gameStart && !Horse_Run.IsGameOver && !Horse_Run.IsCongrulations && !Horse_Run.GameOverGUI) {
            GUI.skin = skin2;
			
            //By default Horse_Run.gameStart is always false so first I set it to true by presing play button.//	
			
            //Pause Play button
            if (GUI.Button (new Rect (scale.x + originalWidth - 70, scale.y + 90, 67, 75), string.Empty)) {
                paused = true;
                if (PlayerPrefs.GetInt ("sound") == 1) {
                    startUpSoundController.SendMessage ("playButtonSound");
                }
                startUpSoundController.SendMessage ("setRunningMusicPause");

            }
            //Now time to Enable all font texture
            if (!isSHowlabel) {
                isSHowlabel = true;
                TimerLableTexture.enabled = true;
                HurdelLableTexture.enabled = true;
                FaultLableTexture.enabled = true;

            }
            if (PauseGameplayMusic) {
                startUpSoundController.SendMessage ("setGamePlayBGMusic");
                PauseGameplayMusic = false;
            }

        }
        // The labels are hidden every frame while paused or after the run ends.
        if (paused || Horse_Run.IsGameOver || Horse_Run.IsCongrulations) {
            TimerLableTexture.enabled = false;
            HurdelLableTexture.enabled = false;
            FaultLableTexture.enabled = false;
        }
        // The loading texture is drawn after the other controls so it covers them. Setting
        // GameOverGUI stops the gameplay branch from drawing the pause button.
        if (isTrueGUI) {
            GUI.DrawTexture (new Rect (0, 0, originalWidth, originalHeight), LoadingTexture);
            if (!Horse_Run.GameOverGUI)
                Horse_Run.GameOverGUI = true;
        }
        GUI.matrix = svMat; // restore matrix
    }

}
