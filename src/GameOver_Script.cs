/*
 * Draws the game-over screen with immediate-mode GUI laid out on a 1024 by 768 canvas scaled to
 * the screen. Once Horse_Run reports game over, it freezes time, shows one ad, lists time, fault
 * value and cash, and offers Replay and Home. Either button restores time and loads another scene,
 * after which a loading image covers the screen.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using System;


[Serializable]
public class GameOver_Script : MonoBehaviour
{
	
	private float originalWidth;
	private float originalHeight;
	private Vector3 scale;
	public GUISkin skin;
	public GUIStyle bestScoreLbl;
	public bool replay;
	public bool called_mainMenu;
	public bool called_Fb;
	public Texture LoadingTexture;
	public bool isTrueGUI;
	public StartUpSoundController_Script startUpSoundController;
	public bool PauseGameplayMusic;
	
	public bool adBool;
				
	public GameOver_Script()
	{
		this.originalWidth = 1024f;
		this.originalHeight = 768f;
	}

	public virtual void  Start ()
	{
		adBool = true;
		this.isTrueGUI = false;
		PauseGameplayMusic = false;
		startUpSoundController = (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
	}

	public virtual void  Update ()
	{
	
	}

	public virtual void  OnGUI ()
	{
		// Example: a 2048 by 1536 screen gives a scale of 2 by 2, so a rect at 410,700 draws at
		// 820,1400.
		this.scale.x = Screen.width / this.originalWidth;
		this.scale.y = Screen.height / this.originalHeight;
		this.scale.z = 1;
		// The prior matrix is restored at the end so other OnGUI code draws unscaled.
		Matrix4x4 svMat = GUI.matrix;
		GUI.skin = this.skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		GUI.skin.button.fontSize = 30;
		if (Horse_Run.IsGameOver)
		{
			Time.timeScale = 0;
			GUI.Box(new Rect(0, 0, this.originalWidth, this.originalHeight), string.Empty);
			// Start sets adBool and this clears it, so one ad is tried per game over, in the order
			// Heyzap, Unity Ads, StartApp; a StartApp ad is requested afterwards in every case.
			if(adBool){
				if (HZInterstitialAd.isAvailable())
		  		{
		    		HZInterstitialAd.Show();
		  		}
                else if(Advertisement.IsReady())
				{
					Advertisement.Show();
				}else{
					StartApp.StartAppWrapper.showAd();
				}
					StartApp.StartAppWrapper.loadAd();
					adBool = false;
				}

			// Example: 3 minutes and 7 seconds shows as "3:07".
			string timeStr = string.Format("{0:0}:{1:00}", Horse_Run.minutes, Horse_Run.seconds);
			GUI.Label(new Rect(this.scale.x + 325, this.scale.y + 300, 500, 90), timeStr);
			GUI.Label(new Rect(this.scale.x + 325, this.scale.y + 450, 500, 90), string.Empty + Horse_Run.isFalutValue);		
			GUI.Label(new Rect(this.scale.x + 325, this.scale.y + 600, 500, 90), string.Empty + Horse_Run.currentCash);			
			if (IsLevelCompleteTrigger.isLevelCompleteCollide)
			{
				GUI.Box(new Rect(540, 400, 330, 190), string.Empty, GUI.skin.GetStyle("GO_Instruction"));
			}
			if (GUI.Button(new Rect(75, 700, 217, 55), string.Empty, GUI.skin.GetStyle("Replay")))
			{
				this.replay = true;
			}
			if (GUI.Button(new Rect(410, 700, 217, 55), string.Empty, GUI.skin.GetStyle("Home")))
			{
				this.called_mainMenu = true;
			}
			// Time scale returns to 1 before loading, since it carries across scene loads and 0
			// would keep the next scene frozen.
			if (this.replay)
			{
				if (PlayerPrefs.GetInt("sound") == 1)
				{
					startUpSoundController.SendMessage("playButtonSound");
				}
				//for reload level
				Time.timeScale = 1;		
				Application.LoadLevel("LoadingScene");
				this.replay = false;
				Horse_Run.IsGameOver = false;
				this.isTrueGUI = true;
			}
			if (this.called_mainMenu)
			{
				if (PlayerPrefs.GetInt("sound") == 1)
				{
					startUpSoundController.SendMessage("playButtonSound");
					
				}
				Time.timeScale = 1;		
				Application.LoadLevel("StartUp_Scene");
				this.called_mainMenu = false;
				Horse_Run.IsGameOver = false;
				this.isTrueGUI = true;
			}
			// Sends the pause message once per game over rather than on every GUI pass.
			if(!PauseGameplayMusic){
				startUpSoundController.SendMessage("pauseGamePlayBGMusic");
				PauseGameplayMusic = true;
			}
		}
		if (this.isTrueGUI)
		{
			GUI.DrawTexture(new Rect(0, 0, this.originalWidth, this.originalHeight), this.LoadingTexture);
			if (!Horse_Run.GameOverGUI)
			{
				Horse_Run.GameOverGUI = true;
			}
		}
		GUI.matrix = svMat;
	}
}
