using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Plays the engine's part for the game's scripts: builds a scene's objects with their fields
/// wired, feeds input, and calls Start, Update, OnGUI and the mouse handlers, one command at a time.
/// </summary>
public class Host
{
	const string Usage = "usage: scene gallery|game|menu | click|enter|exit NAME | tap X Y | key escape | frame | platform NAME | screen W H | prefs KEY N | set Class.field VALUE | ready heyzap|unityads";
	/// <summary>
	/// The order of the names matches the four controller fields set below; State lists a playing
	/// sound by this GameObject name, because AddComponent copies it to the AudioSource.
	/// </summary>
	readonly AudioSource[] sounds;
	/// <summary>
	/// Holds only the current scene's objects. Load destroys them, Find searches them, Frame
	/// messages them and State reads their GUITextures.
	/// </summary>
	readonly List<GameObject> scene = new List<GameObject> ();
	readonly Dictionary<string, Action> scenes;

	public Host ()
	{
		// The controller and the sounds are never put in scene, so Load never destroys them and
		// Frame never messages them.
		StartUpSoundController_Script controller = new GameObject ("StartUpSoundController").AddComponent<StartUpSoundController_Script> ();
		sounds = new [] { "menu_music", "gameplay_music", "running", "button" }.Select (name => new GameObject (name).AddComponent<AudioSource> ()).ToArray ();
		controller.menuBGMusic = sounds [0];
		controller.gamePlayBGMusic = sounds [1];
		controller.runningMusic = sounds [2];
		controller.buttonSound = sounds [3];
		scenes = new Dictionary<string, Action> { { "gallery", Gallery }, { "game", Game }, { "menu", Menu } };
	}

	/// <summary>Carries out one command line; returns the state line, or the usage line.</summary>
	public string Run (string line)
	{
		// A blank line gives no words, so word[0] throws and the catch below returns Usage. The
		// same happens for a missing word, an unknown scene or object name, or a number that does
		// not parse; settings written before the throw stay written.
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (word [0]) {
			case "scene":
				Load (scenes [word [1]]);
				break;
			case "click":
				Find (word [1]).SendMessage ("OnMouseDown");
				Find (word [1]).SendMessage ("OnMouseUp");
				break;
			case "enter":
				Find (word [1]).SendMessage ("OnMouseEnter");
				break;
			case "exit":
				Find (word [1]).SendMessage ("OnMouseExit");
				break;
			case "tap":
				// The touch lasts one frame, because Frame clears Input.touches. For example, "tap
				// 40 40" is seen by a single round of Update and OnGUI.
				Input.touches = new [] { new Touch { phase = TouchPhase.Began, position = new Vector2 { x = float.Parse (word [1]), y = float.Parse (word [2]) } } };
				Frame ();
				break;
			// Any key other than escape, like any "ready" other than the two names below, falls
			// through to default and gives Usage.
			case "key" when word [1] == "escape":
				Input.keysUp.Add (KeyCode.Escape);
				Frame ();
				break;
			case "frame":
				Frame ();
				break;
			case "platform":
				Application.platform = Enum.Parse<RuntimePlatform> (word [1]);
				break;
			case "screen":
				Screen.width = int.Parse (word [1]);
				Screen.height = int.Parse (word [2]);
				break;
			case "prefs":
				PlayerPrefs.SetInt (word [1], int.Parse (word [2]));
				break;
			case "set":
				string[] name = word [1].Split ('.');
				// The type is looked up by name in the game's assembly, and this throws if the
				// name is unknown. For an unknown field, GetField gives null and SetValue then
				// throws. For example, "set Horse_Run.minutes 1" converts "1" to int.
				FieldInfo field = typeof(Horse_Run).Assembly.GetType (name [0], true).GetField (name [1], BindingFlags.Public | BindingFlags.Static);
				field.SetValue (null, Convert.ChangeType (word [2], field.FieldType));
				break;
			case "ready" when word [1] == "heyzap":
				HZInterstitialAd.ready = true;
				break;
			case "ready" when word [1] == "unityads":
				Advertisement.ready = true;
				break;
			default:
				return Usage;
			}
		} catch (Exception e) when (!(e is TargetInvocationException)) {
			// A script's own fault comes wrapped by SendMessage and is not a fault of the line.
			return Usage;
		}
		return State ();
	}

	/// <summary>
	/// Start is sent only after build has made and wired every object, so each field set by the
	/// builder is in place before any Start runs.
	/// </summary>
	void Load (Action build)
	{
		foreach (GameObject gameObject in scene)
			UnityEngine.Object.Destroy (gameObject);
		scene.Clear ();
		build ();
		foreach (GameObject gameObject in scene)
			gameObject.SendMessage ("Start");
	}

	GameObject Find (string name)
	{
		return scene.First (gameObject => gameObject.name == name);
	}

	/// <summary>
	/// Every Update runs before any OnGUI. Input is then emptied, so a tap or key counts for
	/// exactly one frame.
	/// </summary>
	void Frame ()
	{
		foreach (GameObject gameObject in scene)
			gameObject.SendMessage ("Update");
		foreach (GameObject gameObject in scene)
			gameObject.SendMessage ("OnGUI");
		Input.touches = new Touch[0];
		Input.keysUp.Clear ();
	}

	void Gallery ()
	{
		// State lists the textures in the order they are made here, and the tests match runs of
		// that order as substrings.
		GUITexture gallery = Texture ("car_gallery", "car0");
		GUITexture lockTexture = Texture ("lock_texture", "lock");
		Texture ("buy_texture", "buy");
		GUITexture nextTexture = Texture ("next_texture", "next");
		GUITexture nextTextureDisabled = Texture ("next_texture_dis", "next_dis");
		nextTextureDisabled.active = false;
		GUITexture coins = Texture ("car_coins", "coins");
		// The five images car0 to car4 are shared by every button; car0 is also the gallery's
		// first image.
		Texture2D[] cars = Enumerable.Range (0, 5).Select (i => Blank ("car" + i)).ToArray ();
		GameObject admobSelect = Add ("admobSelect");
		string[] buttons = { "next", "prev", "buy", "select", "back" };
		// The index is cast to CAR_GALLARY, so the order of buttons must stay next, prev, buy,
		// select, back to match the enum.
		for (int i = 0; i < buttons.Length; i++) {
			GUITexture button = Texture (buttons [i], buttons [i] + "_up");
			GallaryCar car = button.gameObject.AddComponent<GallaryCar> ();
			car.cargallary = (CAR_GALLARY)i;
			car.car_texture = button;
			// Entry 0 is the button's own up image and entry 1 is a down image.
			car.car_tex2d = new [] { (Texture2D)button.texture, Blank (buttons [i] + "_down") };
			car.car_gallery = gallery;
			car.car_tex = cars;
			car.lock_texture = lockTexture;
			car.next_texture = nextTexture;
			car.next_texture_dis = nextTextureDisabled;
			car.car_coins = coins;
			car.admobSelect = admobSelect;
		}
	}

	void Game ()
	{
		Texture2D loading = Blank ("loading");
		PauseController_Script pause = Add ("pause").AddComponent<PauseController_Script> ();
		pause.skin = Skin ("Resume", "Restart", "Home");
		pause.skin2 = Skin ();
		pause.LoadingTexture = loading;
		pause.TimerLableTexture = Texture ("timer_label", "timer");
		pause.HurdelLableTexture = Texture ("hurdle_label", "hurdle");
		pause.FaultLableTexture = Texture ("fault_label", "fault");
		GameOver_Script gameOver = Add ("game_over").AddComponent<GameOver_Script> ();
		gameOver.skin = Skin ("Replay", "Home", "GO_Instruction");
		gameOver.LoadingTexture = loading;
	}

	void Menu ()
	{
		GUITexture icon = Texture ("sound", "sound_on");
		// HitTest checks only this rect: a tap at (40, 40) hits it, since 20 ≤ 40 < 84, and a tap
		// at (200, 200) misses it.
		icon.pixelInset = new Rect (20, 20, 64, 64);
		MenuSound menuSound = icon.gameObject.AddComponent<MenuSound> ();
		menuSound.menuSound = icon;
		menuSound.Sound_tex_on = new [] { (Texture2D)icon.texture };
		menuSound.Sound_tex_off = new [] { Blank ("sound_off") };
		menuSound.click = new AudioClip { name = "click" };
		icon.gameObject.AddComponent<AudioSource> ();
	}

	/// <summary>
	/// Only objects made through Add belong to scene and are sent Start, Update and OnGUI.
	/// </summary>
	GameObject Add (string name)
	{
		GameObject gameObject = new GameObject (name);
		scene.Add (gameObject);
		return gameObject;
	}

	GUITexture Texture (string name, string image)
	{
		GUITexture texture = Add (name).AddComponent<GUITexture> ();
		texture.texture = Blank (image);
		return texture;
	}

	/// <summary>A blank placeholder for the game's art.</summary>
	static Texture2D Blank (string name)
	{
		return new Texture2D { name = name };
	}

	static GUISkin Skin (params string[] styles)
	{
		return new GUISkin { customStyles = styles.Select (style => new GUIStyle { name = style }).ToArray () };
	}

	string State ()
	{
		// The level shows "-" until a script loads one, and a pref that was never set reads 0. A
		// GUITexture shows "hidden" when it is inactive or disabled, and otherwise shows its
		// image's name.
		string state = "state: level=" + (Application.loadedLevelName ?? "-") + " timeScale=" + Time.timeScale;
		foreach (string key in new [] { "coins", "car", "car_1", "car_2", "car_3", "car_4", "sound" })
			state += " " + key + "=" + PlayerPrefs.GetInt (key);
		state += " cur_car=" + GallaryCar.cur_car;
		foreach (GUITexture texture in scene.SelectMany (gameObject => gameObject.components.OfType<GUITexture> ()))
			state += " " + texture.name + "=" + (texture.active && texture.enabled ? texture.texture.name : "hidden");
		string[] playing = sounds.Where (sound => sound.isPlaying).Select (sound => sound.name).ToArray ();
		return state + " playing=" + (playing.Length > 0 ? string.Join (",", playing) : "-");
	}
}
