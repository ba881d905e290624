/*
 * Draws the level buttons of all seasons in one horizontally scrolled view, with one screen-wide
 * page per ten levels, and lets the player swipe between pages. Start reads the level count and
 * the current season from the persistent menu object and sizes the buttons to the screen. OnGUI
 * rebuilds every button on each call from the results saved at level end. A swipe picks a target
 * page, and the following OnGUI calls glide scrollPos there step by step.
 */
using UnityEngine;

public class GUI_level_select : MonoBehaviour
{
	public GUIStyle customGuiStyle;
	public GUISkin menuSkin;
	public GUIStyle pausaLabel;
	public GUISkin customSkin;
	public int countlevels;
	public float padw;
	public float padh;
	public float btnw = 80f;
	public float btnh = 80f;
	private GameObject param;
	private int totalring;
	private int dropring;
	private int score;
	private int previousScore;

	public Font font_norm;
	public Font font_micro;
	public Texture btn_lock;

	public Texture list1;
	public Texture list2;
	public Texture list3;
	public Texture list4;
	public Texture listload;

	public Vector2 scrollPos = Vector2.zero;
	public bool revers;
	public int countlist;
	public float deltat;
	public float deltapos;
	private float currList;

	public float alltime = 1f;
	public int countclips;

	public int targetlist;
	public int curetlist;
	public float rastsdvig;
	public int napr;
	public float pixnacadr;

	private int curetseason;

	public float dist;
	private float height;

	private float widthPageImage;
	
	void Start ()
	{
		height = Screen.height / 7;
		param = GameObject.Find ("mainmenu");
		countlevels = param.GetComponent<GUIMenu>().countlevels;
		curetseason = param.GetComponent<GUIMenu>().curetseason;

		// Seasons are two pages apart: season 2 starts at x = 2 * Screen.width, the page holding
		// level 21.
		scrollPos.x = Screen.width * (curetseason - 1) * 2;
		if(Screen.width <= 480)
		{
			customSkin.button.font = font_micro;
			btnw = 55f;
			btnh = 55f;
		}
		else
		{
			customSkin.button.font = font_norm;
		}
		// Five buttons per row with six equal gaps, and two rows with three gaps. For example, 800
		// px wide with 80 px buttons gives padw = (800 - 400) / 6 ≈ 66.7.
		padw = (Screen.width - btnw * 5f) / 6f;
		padh = (Screen.height - btnh * 2f) / 3f;

		// The page image width grows with screen height at a 1280:720 slope: 540 px high gives
		// 960, and 720 px high gives 1280.
		widthPageImage = 960f + (Screen.height - 540f) * (1280f/720f);
	}

	/// <summary>
	/// Setting gameMode and curetlevel makes the menu show the pause set and lets Restart reload
	/// this level.
	/// </summary>
	void PlayLevel(int level)
	{
		DestroyObject(GameObject.Find ("MusicSound_Old"));
		Application.LoadLevel("level_" + level);
		param.GetComponent<GUIMenu>().gameMode = true;
		param.GetComponent<GUIMenu>().curetlevel = level;
	}
	
	private void OnGUI ()
	{
		// Pages of ten levels, rounded up: 25 levels gives 3 pages.
		if(countlevels % 10 > 0)
			countlist = (int)Mathf.Floor (countlevels / 10 + 1);
		else
			countlist = countlevels / 10;

		// The content is countlist screens wide with zero height, so the view scrolls only
		// horizontally.
		scrollPos = GUI.BeginScrollView (new Rect(0, 0, Screen.width, Screen.height), scrollPos, new Rect(0, 0, Screen.width * countlist, 0));

		// Only four page backgrounds are drawn, at pages 0 to 3.
		GUI.DrawTexture(new Rect(0, 0, widthPageImage, Screen.height), list1);
		GUI.DrawTexture(new Rect(Screen.width, 0, widthPageImage, Screen.height), list2);
		GUI.DrawTexture(new Rect(Screen.width * 2, 0, widthPageImage, Screen.height), list3);
		GUI.DrawTexture(new Rect(Screen.width * 3, 0, widthPageImage, Screen.height), list4);

		GUI.skin = customSkin;
		for(int i = 1; i <= countlevels; i++)
		{

			// Level i sits on page (i - 1) / 10: levels 1–10 on page 0 and 11–20 on page 1. The i
			// % 10 == 0 case keeps levels 10, 20 and so on on the page before.
			if(i % 10 == 0)
				currList = i / 10 - 1;
			else
				currList = Mathf.Floor(i / 10);

			// Positions 6–10 of a page go in the lower row, and positions 1–5 in the upper row.
			if(i % 10 > 5 || i % 10 == 0)
			{
				totalring = PlayerPrefs.GetInt("level_" + i + "_total");
				dropring = PlayerPrefs.GetInt("level_" + i + "_drop");
				score = PlayerPrefs.GetInt("level_" + i + "_score");
				// Missing keys read as 0, so a level stays locked until the one before it has a
				// saved score. Level 1 reads level_0 and therefore needs its own exception.
				previousScore = PlayerPrefs.GetInt("level_" + (i - 1)+ "_score");
				if(previousScore > 0 || i == 1)
				{
					// x = page offset + padw * (k - 5) + (k - 6) * btnw for k = 6 to 10. For
					// example, k = 6 gives one gap and no button widths, lining up under k = 1 of
					// the upper row.
					if(GUI.Button(new Rect(Screen.width * currList + (padw) * ((i % 10 == 0 ? 10 : (i % 10)) - 5) + ((i % 10 == 0 ? 10 : (i % 10))-6) * btnw, padh * 2 + btnh, btnw, btnh), "" + i + " \n  " + dropring + "/" + totalring + "\n  " + score))
					{
						PlayLevel(i);
					}
				}
				else
				{
					// A locked level draws a button showing only the lock texture, and its click
					// is ignored.
					GUI.Button(new Rect(Screen.width * currList + (padw) * ((i % 10 == 0 ? 10 : (i % 10)) - 5) + ((i % 10 == 0 ? 10 : (i % 10))-6) * btnw, padh * 2 + btnh, btnw, btnh), btn_lock);
				}
			}
			else
			{
				totalring = PlayerPrefs.GetInt("level_" + i + "_total");
				dropring = PlayerPrefs.GetInt("level_" + i + "_drop");
				score = PlayerPrefs.GetInt("level_" + i + "_score");
				previousScore = PlayerPrefs.GetInt("level_" + (i - 1)+ "_score");
				// Level 21, the first level of season 2, is also always open.
				if(previousScore > 0 || i == 1 || i == 21)
				{
					if(GUI.Button(new Rect((Screen.width) * currList + (padw) * (i % 10 == 0 ? 10 : (i % 10)) + ((i % 10 == 0 ? 10 : (i % 10))-1) * btnw, padh, btnw, btnh), "" + i + " \n  " + dropring + "/" + totalring + "\n  " + score))
					{
						PlayLevel(i);
					}
				}
				else
				{
					GUI.Button(new Rect((Screen.width) * currList + (padw) * (i % 10 == 0 ? 10 : (i % 10)) + ((i % 10 == 0 ? 10 : (i % 10))-1) * btnw, padh, btnw, btnh), btn_lock);
				}

			}
		}

		// OnGUI also runs for layout and input events; the touch is read once a frame, on repaint.
		if(Input.touchCount > 0 && !revers && Event.current.type == EventType.Repaint)
		{
			// When a touch begins, the drag distance resets and the 1-based page now shown is
			// recorded.
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				dist = 0;
				curetlist = (int)(scrollPos.x / Screen.width) + 1;
			}

			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				// Horizontal travel must pass 40 px before the view follows the finger, so taps on
				// buttons don't scroll. deltapos keeps the direction of the last move.
				dist += Mathf.Abs(Input.touches[0].deltaPosition.x);
				if(dist > 40)
				{
					scrollPos.x -= Input.touches[0].deltaPosition.x;
					deltapos = Input.touches[0].deltaPosition.x;
				}
			}


			// On release after a drag, a last move to the right (deltapos > 0) targets the
			// previous page and a move to the left targets the next, held to the first and last
			// page. revers starts the glide only when the page changes.
			if(Input.GetTouch(0).phase == TouchPhase.Ended && dist > 40)
			{

				if(deltapos > 0)
				{
					if(curetlist != 1)
					{
						targetlist = curetlist - 1;
						revers = true;
					}
				}
				if(deltapos > 0 && curetlist == 1)
				{
					targetlist = 1;
				}
				if(deltapos < 0 && curetlist == countlist)
				{
					targetlist = countlist;
				}
				if(deltapos < 0 && curetlist != countlist)
				{
					targetlist = curetlist + 1;
					revers = true;
				}
					if(deltapos > 0)
					{
						napr = (- 1);
					}
					if(deltapos < 0)
					{
						napr = (1);
					}

					// The glide is split using the current frame time: alltime 1 s at 0.02 s gives
					// 50 steps, so a 400 px distance moves 8 px per step.
					deltat = Time.deltaTime;
					countclips = (int)(alltime / deltat);
					rastsdvig = Mathf.Abs((targetlist - 1) * Screen.width - scrollPos.x);
					pixnacadr = rastsdvig / countclips;
			}
		}

		// Each call moves one step. When the count reaches zero, the position is set exactly onto
		// the target page, removing any accumulated rounding.
		if(revers)
		{
			countclips--;
			scrollPos.x += napr * pixnacadr;
			if(countclips == 0)
			{
				revers = false;
				scrollPos.x = (targetlist - 1) * Screen.width;
			}
		}

		GUI.EndScrollView();

		// After a level is chosen, gameMode is already true, so a full-screen loading image covers
		// the grid until the scene changes.
		if (param.GetComponent<GUIMenu> ().gameMode == true) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), listload);
		} 


		GUI.skin = menuSkin;

		// Back or Escape returns to the season selection.
		if (GUI.Button (new Rect (20, Screen.height - height - 15, Screen.width / 4, height), "<< Back") ||
			Input.GetKey (KeyCode.Escape)) {
				Application.LoadLevel("Season_select");
		}
	}
}
