/*
 * Shows a paged season picker: a horizontal scroll view holds three season buttons per screen-wide
 * page, each labelled with the summed saved scores of that season's 20 levels. A swipe longer than
 * 40 pixels drags the view. On release it picks the neighbouring page in the swipe direction.
 * revers then shifts scrollPos by a fixed amount on each OnGUI call until it lands on that page,
 * and ignores new touches meanwhile. Picking a season stores its number in curetseason and loads
 * Level_select.
 */
using UnityEngine;

public class GUI_season_select : MonoBehaviour {
	public GUIStyle customGuiStyle;
	
	public GUISkin customSkin;	
	public GUISkin menuSkin;
	 	
	public GUIStyle pausaLabel;
	
	public int countseasons;
	public float btnw = 80;
	public float btnh = 80;
	
	public float padw;
	public float padh;
	
	private GameObject param;
	
	private int totalring;
	private int dropring;
	private int[] score;
	
	public Font font_norm;
	public Font font_micro;
	
	
	public Vector2 scrollPos = Vector2.zero;
	
	private float height;
	
	public Texture[] icons;
	
	public Texture btn_lock;
	
	public Texture list1;
	public Texture list2;
	
	public Texture listload;
	
	public bool revers;
		
	public int countlist;	
	
	private float widthPageImage;
	
	public float alltime = 1;	
	public float deltat;	
	public float deltapos; 
	
	private float currList;
	
	public int countclips;
	public int targetlist;
	public int curetlist;
	public float rastsdvig;
	public int napr;
	public float pixnacadr;
	public float dist;
	
	// Use this for initialization
	void Start () {
		height = Screen.height / 7;
		
		param = GameObject.Find("mainmenu");
		countseasons = param.GetComponent<GUIMenu>().countseasons;
		
		
		score = new int[countseasons];
		
		if(Screen.width<=480) {
						this.customSkin.label.font = font_micro;
						
						// Both branches size buttons at Screen.height/2.5; only the label font
						// depends on the 480-pixel test.
						btnw = Screen.height / 2.5f;
						btnh = Screen.height / 2.5f;
			} else {
						this.customSkin.label.font = font_norm;
			
						btnw = Screen.height / 2.5f;
						btnh = Screen.height / 2.5f;
			}
		
		// Three buttons leave four equal gaps across the width; padh centres the row vertically.
		padw = (Screen.width - btnw*3) / 4;
		padh = (Screen.height - btnh) / 2;
		
		widthPageImage = 960 + 1.77777778f*(Screen.height - 540);
	}
	
	void PlaySeasons(int season)
	{		
		Application.LoadLevel ("Level_select");
		param.GetComponent<GUIMenu>().curetseason = season;		
	}
	
	void OnGUI () {	
		// Pages needed at three seasons each, rounding up: 7 seasons give 7/3+1 = 3 pages, and 6
		// give 2.
		countlist = (countseasons % 3 <= 0)? countseasons/3 : (int)Mathf.Floor(countseasons/3 + 1);		
			
		scrollPos = GUI.BeginScrollView(new Rect(0, 0, Screen.width, Screen.height),scrollPos, new Rect(0, 0, Screen.width*countlist, 0));
		
		GUI.DrawTexture (new Rect (0, 0, widthPageImage, Screen.height), list1);
		GUI.DrawTexture (new Rect (Screen.width, 0, widthPageImage, Screen.height), list2);
		
		GUI.skin = customSkin;
		
		for (int i=1; i<=countseasons; i++) {
			// Zero-based page of season i: seasons 3 and 4 give 0 and 1.
			currList = (i % 3 <= 0)? i/3 - 1 : Mathf.Floor(i/3);
			
			score[i-1] = 0;
			
			for (int j=1; j<=20; j++) {			
				// Season i covers level keys (i-1)*20+1 to i*20, so season 2 sums level_21 to
				// level_40. This sum reruns on every OnGUI call.
				score[i-1] += PlayerPrefs.GetInt("level_"+(((i-1)*20)+j)+"_score");
		  	}	
			
			// The slot is i%3 with 0 mapped to 3. Slot 2 sits at the page offset plus 2*padw +
			// btnw, after a gap, a button and a gap.
			if (GUI.Button (new Rect (Screen.width*currList + padw*(((i%3==0)?3:i%3))+(((i%3==0)?3:i%3)-1)*btnw, padh, btnw, btnh), icons[i-1])) {
				PlaySeasons(i);
			}
		
			GUI.Label(new Rect (Screen.width*currList + padw*(((i%3==0)?3:i%3))+(((i%3==0)?3:i%3)-1)*btnw, padh, btnw, btnh), "Season "+i+"\n "+score[i-1]);
		}
		
		//Movie
			
		
		
		// OnGUI also runs for layout and input events; the touch is read once a frame, on repaint.
		if((Input.touchCount>0 )&& (!revers) && Event.current.type == EventType.Repaint)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
                dist = 0;
				// One-based page under the view when the touch starts: a scrollPos.x of 1.5 screen
				// widths gives page 2.
				curetlist = (int)(scrollPos.x/Screen.width)+1;
			}
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
                dist+=Mathf.Abs(Input.touches[0].deltaPosition.x);
				// Movement is summed as absolute x, so taps that move 40 pixels or less never
				// scroll the view.
				if (dist > 40)
				{
					scrollPos.x -= Input.touches[0].deltaPosition.x;
					deltapos = Input.touches[0].deltaPosition.x;
				}
			}
						
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if(dist > 40)
				{
					// The sign of the last Moved delta decides the direction: positive goes one
					// page back and negative one page forward. At the first or last page the
					// target stays put and revers is not set.
					if((deltapos > 0) && (curetlist != 1)) 
					{
						targetlist = curetlist - 1;
						revers = true;
					}
				
					if((deltapos > 0) && (curetlist == 1))
					{
						targetlist = 1;
					}
					
					if((deltapos < 0) && (curetlist == countlist))
					{
						targetlist = countlist;
					}
				
					if((deltapos < 0) && (curetlist != countlist))
					{
						targetlist = curetlist + 1;
						revers = true;
					}
				
					if(deltapos > 0) 
					{
						napr = -1;
					}
					if(deltapos < 0)
					{
						napr = 1;
					}
					
					deltat=Time.deltaTime;
				
					// Example: alltime 1 and deltat 0.02 give 50 passes, and a 300-pixel gap to
					// the target then moves 6 pixels per pass.
					countclips = (int)(alltime/deltat);
				
					rastsdvig = Mathf.Abs((targetlist-1)*Screen.width - scrollPos.x);
					
					 pixnacadr = rastsdvig/countclips;
				}
			}		
		}
		
		if(revers){
						// One pass is used per OnGUI call, not per frame.
						countclips -= 1;
		
						scrollPos.x += napr*pixnacadr;
		
						if (countclips == 0) {
								revers = false;
								// The last pass sets the exact page offset, which removes drift
								// from the float steps.
								scrollPos.x = (targetlist - 1) * Screen.width;
						}
		}		
		
		GUI.EndScrollView();
		
		GUI.skin = menuSkin;
		
		if (GUI.Button (new Rect (20, Screen.height - height - 15, Screen.width/4, height), "<< Back")||Input.GetKey(KeyCode.Escape)) {
			DestroyObject(param);
			Application.LoadLevel ("General_menu");
		}
	}	
}
