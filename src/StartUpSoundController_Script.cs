using UnityEngine;

/// <summary>
/// Made by the start-up scene and kept for the whole run; the other scripts find it and send it
/// these messages to play or pause the game's sounds.
/// </summary>
public class StartUpSoundController_Script : MonoBehaviour
{
	public AudioSource menuBGMusic;
	public AudioSource gamePlayBGMusic;
	public AudioSource runningMusic;
	public AudioSource buttonSound;

	public void setMenuBGMusic ()
	{
		menuBGMusic.Play ();
	}

	public void setGamePlayBGMusic ()
	{
		gamePlayBGMusic.Play ();
	}

	public void pauseGamePlayBGMusic ()
	{
		gamePlayBGMusic.Pause ();
	}

	public void setRunningMusic ()
	{
		runningMusic.Play ();
	}

	public void setRunningMusicPause ()
	{
		runningMusic.Pause ();
	}

	public void playButtonSound ()
	{
		buttonSound.Play ();
	}
}
