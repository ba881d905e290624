/*
 * Drives the main menu, the pause menu and the options screen, and carries values between scenes
 * on the object that other scripts find as "mainmenu". Start derives the season count, the font
 * and the layout sizes, and loads the saved options. OnGUI handles the Menu key, then, while
 * menuMode is on, draws one of three button sets chosen by optionsMode and gameMode. Other scripts
 * write lvl_fin, the _score/_drop/_total/_time results, gameMode and curetlevel, and read
 * font_curet, toggleBool and menuMode. Options are saved only when the options screen is left.
 */
using UnityEngine;

public class GUIMenu : MonoBehaviour
{
	public GUIStyle customGuiStyle;
	public GUIStyle pausaLabel;
	public GUISkin customSkin;
	public Rect playGameRect;
	public Rect restsartGameRect;
	public Rect optionsRect;
	public Rect quitRect;
	public bool toggleBool2;
	public bool toggleBool = true;
	public bool togglesound = true;
	public bool togglemusic = true;
	public float _bulletImpulse = 300.0f;
	public float _shootDelay = 1f;
	public bool menuMode = true;
	public int heightmenu;
	public int rectwidth;
	public int widthbtn;
	private int rectheight;
	private int centrwidth;
	public bool optionsMode;
	public int curetlevel;
	public int curetseason;
	public int _score;
	public int _drop;
	public int _total;
	public float _time;
	public Font font_big;
	public Font font_small;
	public Font font_curet;
	public Texture logo;
	public int countlevels;
	public int countseasons;
	public bool lvl_fin;
	private string str;
	public bool gameMode;
	public bool aboutMode;

	private void Start ()
	{
		// Twenty levels per season, rounded up: 45 levels gives 2 + 1 = 3 seasons, and 40 gives 2.
		if(countlevels % 20 != 0)
			countseasons = (int)Mathf.Floor(countlevels / 20) + 1;
		else
			countseasons = countlevels / 20;

		// -1 keeps the screen from dimming while the game runs.
		Screen.sleepTimeout = -1;
		if(Screen.width <= 480)
			font_curet = font_small;
		else
			font_curet = font_big;
		customSkin.button.font = font_curet;
		customSkin.toggle.font = font_curet;
		customSkin.label.font = font_curet;

		// A stored 1 means the "Off" toggle is checked, since these toggles name the off state.
		if (PlayerPrefs.GetInt ("AudioOff") == 1)
			togglesound = true;
		else
			togglesound = false;
		if (PlayerPrefs.GetInt ("MusicOff") == 1)
			togglemusic = true;
		else
			togglemusic = false;

		// Keeps the music alive across scene loads. Play Game and About rename it to
		// MusicSound_Old, which level select destroys when a level starts.
		DontDestroyOnLoad (GameObject.Find ("MusicSound"));

		// inp 0 selects the accelerometer and 1 selects the touch buttons; any other value keeps
		// the field defaults.
		if(PlayerPrefs.GetInt("inp") == 0)
		{
			toggleBool = true;
			toggleBool2 = false;
		}
		if(PlayerPrefs.GetInt("inp") == 1)
		{
			toggleBool2 = true;
			toggleBool = false;
		}

		// Each menu row is one eighth of the screen high, and buttons sit at heightmenu + row *
		// rectheight + 20.
		rectheight = Screen.height / 8;
		centrwidth = Screen.width/2 - rectwidth/2;
		widthbtn = Screen.width / 5;
		heightmenu = rectheight;
	}

	private void OnGUI ()
	{
		// Repeated every GUI event so that this object, with the results it carries, survives
		// scene loads.
		DontDestroyOnLoad (this);

		// The Menu key is ignored in the main menu. In level select or about it destroys this
		// object and returns to the main menu. After a finished level or on level_end it does
		// nothing. Anywhere else it opens the pause menu and freezes time.
		if(Input.GetKey(KeyCode.Menu) && Application.loadedLevelName != "General_menu")
		{
			if(Application.loadedLevelName == "Level_select" || lvl_fin || Application.loadedLevelName == "level_end" || Application.loadedLevelName == "about")
			{
				if(Application.loadedLevelName == "Level_select" || Application.loadedLevelName == "about")
				{
					DestroyObject(GameObject.Find ("mainmenu"));
					Application.LoadLevel("General_menu");
				}

			}
			else
			{
				menuMode = true;
				optionsMode = false;
				Time.timeScale = 0f;
			}
		}

		if (menuMode && !aboutMode)
		{
			GUI.skin = customSkin;

			if(!optionsMode)
			{
				if(!gameMode)
				{
					// Outside a level the menu shows Play Game and About, in rows 2 and 4.
					if (GUI.Button(new Rect(centrwidth, heightmenu + (rectheight * 2 + 20), rectwidth, rectheight), "Play Game"))
					{
						if(GameObject.Find("MusicSound") != null)
							GameObject.Find("MusicSound").name = "MusicSound_Old";
						menuMode = false;
						// Restores time in case a pause left timeScale at 0.
						Time.timeScale = 1f;
						Application.LoadLevel("Season_select");
					}
					if (GUI.Button(new Rect(centrwidth, heightmenu + (rectheight * 4 + 20), rectwidth, rectheight), "About"))
					{
						if(GameObject.Find("MusicSound") != null)
							GameObject.Find("MusicSound").name = "MusicSound_Old";
						aboutMode = true;
						Application.LoadLevel("about");
					}
				}
				else
				{
					// Inside a level the pause set shows Resume, Restart and Select level.
					GUI.skin = customSkin;
					GUI.Label (new Rect (centrwidth, heightmenu, rectwidth, rectheight), "Pausa");

					if (GUI.Button (new Rect (centrwidth, heightmenu + (rectheight * 1 + 20), rectwidth, rectheight), "Resume")) {
						// Resume calls Start again on the player, the three touch buttons and the
						// sound object before unfreezing time.
						GameObject.Find ("bounce").GetComponent<PlayerControl2> ().Start ();
						GameObject.Find ("btnleft").GetComponent<btn> ().Start ();
						GameObject.Find ("btnright").GetComponent<btn> ().Start ();
						GameObject.Find ("btnjump").GetComponent<btn> ().Start ();
						GameObject.Find ("PlaySound").GetComponent<SoundScript> ().Start ();
						Time.timeScale = 1f;
						menuMode = false;

					}

					if (GUI.Button (new Rect (centrwidth, heightmenu + (rectheight * 2 + 20), rectwidth, rectheight), "Restart")) {
						menuMode = false;
						gameMode = true;
						Time.timeScale = 1f;
						// Sets loading on the level settings object, then reloads the current
						// level by its number.
						GameObject.Find ("Setings_lvl").GetComponent<Setings_lvl> ().loading = true;
						Application.LoadLevel("level_" + curetlevel);
					}
					if (GUI.Button (new Rect (centrwidth, heightmenu + (rectheight * 4 + 20), rectwidth, rectheight), "Select level")) {
						menuMode = false;
						gameMode = false;
						Time.timeScale = 1f;
						Application.LoadLevel("Level_select");
					}
				}
				// Options and Quit sit in rows 3 and 5 for both menu sets.
				if (GUI.Button(new Rect(centrwidth, heightmenu + (rectheight * 3 + 20), rectwidth, rectheight), "Options"))
				{
					optionsMode = true;
				}

				if (GUI.Button(new Rect(centrwidth, heightmenu + (rectheight * 5 + 20), rectwidth, rectheight), "Quit"))
				{
					Application.Quit();
				}
			}
			else
			{
				GUI.Label (new Rect (centrwidth, heightmenu, rectwidth, rectheight), "Options");
				GUI.skin = customSkin;
				// The two input toggles act as a pair. Checking one clears the other, and clicking
				// the checked one leaves it checked, so exactly one stays on.
				toggleBool = GUI.Toggle(new Rect(25, heightmenu + (rectheight * 1 + 10), 500, rectheight), toggleBool, "Accelerometer");
				if(toggleBool)
					toggleBool2 = false;
				if(!toggleBool & !toggleBool2)
					toggleBool = true;
				toggleBool2 = GUI.Toggle(new Rect(25, heightmenu + (rectheight * 2 + 10), 500, rectheight), toggleBool2, "Touch-button");
				if(!toggleBool & !toggleBool2)
					toggleBool2 = true;
				if(toggleBool2)
					toggleBool = false;
				togglesound = GUI.Toggle(new Rect(25, heightmenu + (rectheight * 3 + 10), 500, rectheight), togglesound, "Sound Off");
				togglemusic = GUI.Toggle(new Rect(25, heightmenu + (rectheight * 4 + 10), 500, rectheight), togglemusic, "Music Off");

				// Back or Escape leaves options and saves sound, music and input choice, with the
				// same 1/0 encoding that Start reads.
				if (GUI.Button (new Rect (20, Screen.height - rectheight - 10, 200, rectheight), "<< Back") ||
				    Input.GetKey (KeyCode.Escape)) {
					optionsMode = false;
					if(togglesound)
						PlayerPrefs.SetInt ("AudioOff", 1);
					else
						PlayerPrefs.SetInt ("AudioOff", 0);
					if(togglemusic)
						PlayerPrefs.SetInt ("MusicOff", 1);
					else
						PlayerPrefs.SetInt ("MusicOff", 0);
					if(toggleBool)
						PlayerPrefs.SetInt ("inp", 0);
					else
						PlayerPrefs.SetInt ("inp", 1);
					PlayerPrefs.Save ();
				}
			}
		}
	}
}
