/*
 * Drives one button of a car gallery menu. Each instance's cargallary value picks what a click
 * does: step forward or back through car images, buy the shown car, start gameplay with it, or
 * return to the main menu. All instances share the static cur_car index, so a Next click changes
 * what a later Buy or Select acts on. Ownership and the coin balance live in PlayerPrefs under
 * "car_N" and "coins", and "car" holds the last owned car shown. Mouse events swap the button
 * image and run buttonAction as a coroutine.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


[Serializable]
public class GallaryCar : MonoBehaviour
{
	/// <summary>
	/// Set per instance in the Inspector; it decides which branch of buttonAction this button runs
	/// and whether Start resets the shared index.
	/// </summary>
	public CAR_GALLARY cargallary = CAR_GALLARY.CAR_NEXT;
	public GUITexture car_gallery;
	/// <summary>
	/// Gallery images indexed by cur_car; the array length bounds how far Next can step.
	/// </summary>
	public Texture2D[] car_tex;
	/// <summary>
	/// Button images for this instance: element 0 is the normal state and element 1 the pressed
	/// state.
	/// </summary>
	public Texture2D[] car_tex2d;
	public GUITexture car_texture;
	public GUITexture lock_texture;
	public GUITexture buy_texture;
	public GUITexture next_texture;
	public GUITexture next_texture_dis;
	public GUIText coins;
	public GUITexture car_coins;
	public AudioClip Sound;
	/// <summary>
	/// Static, so every gallery button in the scene reads and moves the same car index.
	/// </summary>
	[System.NonSerialized]
	public static int cur_car;
	[System.NonSerialized]
	public static int total_coins;
	[System.NonSerialized]
	public static bool is_car_unlock;
	public StartUpSoundController_Script startUpSoundController;
	public GameObject admobSelect;

	public virtual void  Start ()
	{
		startUpSoundController = (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
		startUpSoundController.SendMessage("setMenuBGMusic");

		// Only the Next button resets the shared index, so the gallery opens at car 0 without the
		// other buttons needing to agree on it.
		if (this.cargallary == CAR_GALLARY.CAR_NEXT) 
		{
			cur_car = 0;
		}

		PlayerPrefs.SetInt("scene", cur_car);
		// The first visit starts with 20000 coins; later visits keep the stored balance. Every
		// Start marks car_0 as owned.
		PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 20000));
		PlayerPrefs.SetInt("car_0", 1);
		
		// With cur_car at 0 this is always true, because car_0 was just stored as 1, so the first
		// car opens without lock or price.
		if(PlayerPrefs.GetInt("car_"+ cur_car) == 1)
		{
			this.car_coins.active = false;
			this.lock_texture.active = false;
		}
	}
	public virtual void  Update ()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				Application.LoadLevel("MainMenu_3D_Scene");
			}
		}
		// Refreshes the shared balance from PlayerPrefs every frame, so a purchase shows up here
		// on the next frame.
		total_coins = PlayerPrefs.GetInt("coins");
	}
	public virtual void  OnMouseDown ()
	{
		this.car_texture.texture = this.car_tex2d[1];
	}

	public virtual void  OnMouseExit ()
	{
		this.car_texture.texture = this.car_tex2d[0];
	}

	public virtual void  OnMouseUp ()
	{
		// Run as a coroutine because the Buy branch may wait; the texture reset below runs at once
		// rather than after that wait.
		StartCoroutine(this.buttonAction());
		this.car_texture.texture = this.car_tex2d[0];
	}
 
	public virtual System.Collections.IEnumerator  buttonAction ()
	{
		switch (this.cargallary)
			{
				case CAR_GALLARY . CAR_NEXT:
					startUpSoundController.SendMessage("playButtonSound");
					// Keeps the index inside the texture array: with 5 images, a click at index 4
					// plays the sound but changes nothing.
					if (cur_car < this.car_tex.Length - 1)
					{
						cur_car++;
						Debug.Log("p2 = " + cur_car);
						this.car_gallery.texture = this.car_tex[cur_car];
						// An owned car becomes the stored choice and enables Next; a locked car
						// shows the lock and price and swaps in the disabled Next image.
						if(PlayerPrefs.GetInt("car_"+ cur_car) == 1)
						{
							is_car_unlock = true;
							PlayerPrefs.SetInt("car", cur_car);
							this.next_texture.active = true;
							this.next_texture_dis.active = false;
							this.lock_texture.active = false;
							this.car_coins.active = false;
						}
						else
						{
							is_car_unlock = false;
							this.lock_texture.active = true;
							this.car_coins.active = true;
							this.next_texture.active = false;
							this.next_texture_dis.active = true;
						}
					}
					break;
				case CAR_GALLARY . CAR_PREV:
					startUpSoundController.SendMessage("playButtonSound");
					// Mirrors the Next branch, stopping at index 0.
					if (cur_car > 0)
					{
						cur_car--;
						this.car_gallery.texture = this.car_tex[cur_car];
						Debug.Log("p2" + cur_car);
						if(PlayerPrefs.GetInt("car_"+ cur_car) == 1)
						{
							is_car_unlock = true;
							this.next_texture.active = true;
							this.next_texture_dis.active = false;
							PlayerPrefs.SetInt("car", cur_car);
							this.lock_texture.active = false;
							this.car_coins.active = false;
						}
						else
						{
							is_car_unlock = false;
							this.next_texture.active = false;
							this.next_texture_dis.active = true;
							this.lock_texture.active = true;
							this.car_coins.active = true;
						}
					}
					break;
				case CAR_GALLARY . CAR_BUY:
					total_coins = PlayerPrefs.GetInt("coins");
					// Prices depend on the index: 1 and 2 cost 10000, 3 costs 30000, and 4 costs
					// 40000. Index 0 and anything past 4 match no branch and change
					// nothing.
					if (cur_car == 1)
					{
						// Example: with 25000 coins, buying car 1 leaves 15000, marks car_1 owned,
						// makes it the stored choice and hides lock and price.
						if (total_coins >= 10000)
						{
							total_coins -= 10000;
							PlayerPrefs.SetInt("car_"+ cur_car, 1);
							PlayerPrefs.SetInt("coins", total_coins);
							PlayerPrefs.SetInt("car", cur_car);
							this.next_texture.active = true;
							this.next_texture_dis.active = false;
							this.lock_texture.active = false;
							this.car_coins.active = false;
						}
						else
						{
							// With too few coins nothing is stored; the coroutine waits two
							// seconds and then ends.
							yield return new WaitForSeconds(2);
						}
					}
					else if (cur_car == 2)
					{
						if (total_coins >= 10000)
						{
							total_coins -= 10000;
							PlayerPrefs.SetInt("car_"+ cur_car, 1);
							PlayerPrefs.SetInt("coins", total_coins);
							PlayerPrefs.SetInt("car", cur_car);
							this.next_texture.active = true;
							this.next_texture_dis.active = false;
							PlayerPrefs.SetInt("car", cur_car);
							this.lock_texture.active = false;
							this.car_coins.active = false;
						}
						else
						{
							yield return new WaitForSeconds(2);
						}
					}
					else if (cur_car == 3)
					{
						if (total_coins >= 30000)
						{
							total_coins -= 30000;
							PlayerPrefs.SetInt("car_"+ cur_car, 1);
							PlayerPrefs.SetInt("coins", total_coins);
							PlayerPrefs.SetInt("car", cur_car);
							this.next_texture.active = true;
							this.next_texture_dis.active = false;
							this.lock_texture.active = false;
							this.car_coins.active = false;
						}
						else
						{
							yield return new WaitForSeconds(2);
						}
					}
					else if (cur_car == 4)
					{
						if (total_coins >= 40000)
						{
							total_coins -= 40000;
							PlayerPrefs.SetInt("car_"+ cur_car, 1);
							PlayerPrefs.SetInt("coins", total_coins);
							PlayerPrefs.SetInt("car", cur_car);
							this.next_texture.active = true;
							this.next_texture_dis.active = false;
							this.lock_texture.active = false;
							this.car_coins.active = false;
						}
						else
						{
							yield return new WaitForSeconds(2);
						}
					}
					break;
				case CAR_GALLARY . CAR_SELECT:		
					// Maps the index to one of four level flags; index 4 or higher matches no
					// branch and leaves the flags as they were.
					if(cur_car == 0){
						Horse_Run.isLevel1 = true;
						Horse_Run.isLevel2 = false;
						Horse_Run.isLevel3 = false;
						Horse_Run.isLevel4 = false;
					}else if(cur_car == 1){
						Horse_Run.isLevel1 = false;
						Horse_Run.isLevel2 = true;
						Horse_Run.isLevel3 = false;
						Horse_Run.isLevel4 = false;
					}else if(cur_car == 2){
						Horse_Run.isLevel1 = false;
						Horse_Run.isLevel2 = false;
						Horse_Run.isLevel3 = true;
						Horse_Run.isLevel4 = false;
					}else if(cur_car == 3){
						Horse_Run.isLevel1 = false;
						Horse_Run.isLevel2 = false;
						Horse_Run.isLevel3 = false;
						Horse_Run.isLevel4 = true;
					}
					startUpSoundController.SendMessage("playButtonSound");
					// Spawns the admobSelect prefab before the gameplay scene starts loading
					// asynchronously.
					UnityEngine.Object.Instantiate(admobSelect);
					Application.LoadLevelAsync("GamePlayScene");
					break;
				case CAR_GALLARY . CAR_Back:
					// Shows an ad, then requests the next one, before going back to the main menu.
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					startUpSoundController.SendMessage("playButtonSound");
					Application.LoadLevel("MainMenu_3D_Scene");
					break;
				default:
					break;
			
			}
	}
	

	public virtual bool  IsMobile ()
	{
		// True on Android or iPhone player builds; every other platform gives false.
		bool mobile = Application.platform == RuntimePlatform . Android;
		if (!mobile)
		{
			mobile = Application.platform == RuntimePlatform . IPhonePlayer;
		}
		return mobile;
	}
}
