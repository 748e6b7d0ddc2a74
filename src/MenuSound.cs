/*
 * Keeps a persisted sound on/off setting and shows it on a GUITexture button. Start reads the
 * PlayerPrefs key "sound" into the static is_Sound_On flag that other code can read. On Android
 * and iPhone, Update flips the setting when a touch begins on the button. On other platforms,
 * OnMouseUp flips it. Each flip swaps the button texture and writes 1 or 0 back to "sound".
 */
using UnityEngine;

public class MenuSound : MonoBehaviour {
	public GUITexture menuSound;
	public Texture2D[] Sound_tex_on;
	public Texture2D[] Sound_tex_off;
	public static bool is_Sound_On;
	public AudioClip click;
	public static bool is_touch_on_btn;

	public void  Start ()
	{
		// GetInt returns 0 for a missing key, so only the first run gets here, and it stores sound
		// as on by default.
		if (PlayerPrefs.GetInt ("is_first_sound") == 0) {
			PlayerPrefs.SetInt("is_first_sound",1);
			PlayerPrefs.SetInt ("sound", 1);
			is_Sound_On=true;

		}

		// Any stored value other than 1 counts as off.
		if (PlayerPrefs.GetInt ("sound") == 1)
						is_Sound_On = true;
				else
						is_Sound_On = false;

				if (is_Sound_On) {
						Debug.Log ("sound on");
			menuSound.texture = Sound_tex_on [0];
				} else {
						Debug.Log ("sound on");
						menuSound.texture = Sound_tex_off [0];
				}
	}


	public void  Update ()
	{

		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				
				// A touch counts only in the frame it begins and only if it lies inside the
				// button's screen rectangle.
				if (touch.phase == TouchPhase.Began && menuSound.HitTest(touch.position))
				{
					if (is_Sound_On) {

						is_Sound_On = false;
						if (is_Sound_On) {
							Debug.Log ("sound on selector");
							menuSound.texture = Sound_tex_on [0];
						} else {
							Debug.Log ("sound off selector");
							menuSound.texture = Sound_tex_off [0];
						}
						if (is_Sound_On == true)
							audio.PlayOneShot (click);
						// The saved value lets Start restore this state the next time the scene
						// loads.
						PlayerPrefs.SetInt ("sound", 0);
					} else {
						is_Sound_On = true;
						if (is_Sound_On)
							menuSound.texture = Sound_tex_on [0];
						else
							menuSound.texture = Sound_tex_off [0];
						PlayerPrefs.SetInt ("sound", 1);
					}

				}
			}
		}
		
	}

	public void  OnMouseEnter ()
	{
		

			if (is_Sound_On) {
			Debug.Log ("sound on selector");
				menuSound.texture = Sound_tex_on [0];
			} else {
			Debug.Log ("sound off selector");
			menuSound.texture = Sound_tex_off [0];
			}
			// The click is heard only while sound is on.
			if (is_Sound_On == true)
				audio.PlayOneShot (click);
		
		
	}


	public void  OnMouseExit ()
	{
		

			if (is_Sound_On) {
			Debug.Log ("sound on selector");
				menuSound.texture = Sound_tex_on [0];
			} else {
			Debug.Log ("sound off selector");
			menuSound.texture = Sound_tex_off [0];
			}
		
		
		
	}

	public void  OnMouseUp ()
	{
		
		//--------web player------------//
		if (!IsMobile ())
		if (is_Sound_On) {

			is_Sound_On = false;
			menuSound.texture = Sound_tex_off [0];
			audio.PlayOneShot (click);
			PlayerPrefs.SetInt ("sound", 0);
		} else {

			is_Sound_On = true;
			menuSound.texture = Sound_tex_on [0];
			PlayerPrefs.SetInt ("sound", 1);
		}
	}

	public bool IsMobile ()
	{
		// This is true only for the Android and iPhone players.
		bool mobile = (Application.platform == RuntimePlatform.Android);
		if (!mobile) {
			mobile = (Application.platform == RuntimePlatform.IPhonePlayer);
		}
		return mobile;	
	}
}
