/*
 * Shows the end-of-level screen. Start copies the run's ring counts, score, time and level from
 * the GUIMenu on the "mainmenu" object, and OnGUI then counts the results up in three stages
 * beside the navigation buttons. Update samples the frame time to decide how many steps each
 * count-up takes. The stages share step and pointsPerStep: each finished stage resets step and
 * sets pointsPerStep for the next one. The navigation buttons set GUIMenu's gameMode or curetlevel
 * before loading a scene, and loadin covers the screen with a loading texture.
 */
using UnityEngine;

public class GUI_lvl_end : MonoBehaviour {
	public GUIStyle customGuiStyle;	
	private GameObject par;
	
	private int totalring;
	private int dropring;
	private int score;
	
	private int curlvl;
	
	private bool loadin;
	
	public Transform prefab;
	
	private float timer;
	
	private int steps;
	private int step;
	private int pointsPerStep;
	
	private int rectheight;
	private int centrwidth;
	private int widthbtn;
	public int heightmenu;	
	private int widthbtn2;
	
	public GUISkin customSkin;
	public Texture listload;
	
	private int totalPoints;
	private int ringPoints;
	private int timePoints;
	
	private bool timeCounted;
	
	private int frames;
	
	// Use this for initialization
	void Start () {	
		par = GameObject.Find("mainmenu");	
		if (Application.loadedLevelName != "The_End")
			Instantiate(prefab);
		
		par.GetComponent<GUIMenu>().gameMode = false;
		totalring = par.GetComponent<GUIMenu>()._total;
		dropring = par.GetComponent<GUIMenu>()._drop;
		score = par.GetComponent<GUIMenu>()._score;
		timer = par.GetComponent<GUIMenu>()._time;
		curlvl = par.GetComponent<GUIMenu>().curetlevel;		
		customGuiStyle.font = par.GetComponent<GUIMenu>().font_curet;
		customSkin.button.font = par.GetComponent<GUIMenu>().font_curet;
	}
	
	
	void Update()
	{
		if (frames <= 10) {	
		frames++;		
			if (frames>3) {
						// Each sample, 3/deltaTime, is how many frames three seconds would take at
						// that frame time; the calls on frames 4 to 11 add eight samples.
						steps += (int)(3/Time.deltaTime);
			}
			if (frames==11) {
				// Dividing by 8 gives about 157 steps at 60 fps. The stages in OnGUI divide by
				// steps only from frame 5 on, when it already holds two samples and is not 0.
				steps = steps/8;
				step = 0;
				// Example: dropring 5 and steps 150 give 5000/150 = 33 points per step.
				pointsPerStep = (dropring*1000)/steps;
				}			
		}
	}
	
	void OnGUI () {	
				
		GUI.skin = customSkin;
		
		widthbtn = Screen.width;
		widthbtn2 = Screen.width/3;
		rectheight = Screen.height/7;
		
		// widthbtn is the whole screen width, so centrwidth works out to 0 and every label spans
		// the full screen.
		centrwidth = Screen.width/2 - widthbtn/2;
		
		// main menu
		if (GUI.Button (new Rect (20,heightmenu+rectheight*5,widthbtn2,rectheight-10), "Main menu")) {
			Time.timeScale = 0;
			DestroyObject(par);
			Application.LoadLevel ("General_menu");
		}
		
		// restart level
		if (GUI.Button (new Rect (20,heightmenu+rectheight*6,widthbtn2, rectheight-10), "Restart")) {
			par.GetComponent<GUIMenu>().gameMode = true;
						
			// While loadin is set, the end of OnGUI draws listload over everything until the level
			// loads.
			loadin = true;
			
			Application.LoadLevel ("level_"+par.GetComponent<GUIMenu>().curetlevel);
			Time.timeScale = 1;
		}
		
		//select level
		if (GUI.Button (new Rect (Screen.width-20-widthbtn2,heightmenu+rectheight*5,widthbtn2, rectheight-10), "Select level")) {
			Application.LoadLevel ("Level_select");
		}
		
		//next level
		if (par!=null) {
			// This is not the last level and the next level has a saved score above 0. The copy
			// inside the lvl_fin block below drops the score condition.
			if(par.GetComponent<GUIMenu>().countlevels != par.GetComponent<GUIMenu>().curetlevel && PlayerPrefs.GetInt("level_"+ (par.GetComponent<GUIMenu>().curetlevel+1) +"_score") >0 ) 
						if (GUI.Button (new Rect (Screen.width-20-widthbtn2,heightmenu+rectheight*6,widthbtn2, rectheight-10), "Next level")) {
							int a = par.GetComponent<GUIMenu>().curetlevel+1;
							par.GetComponent<GUIMenu>().curetlevel = a;
							
							par.GetComponent<GUIMenu>().gameMode = true;
						
							loadin = true;
							
							Application.LoadLevel ("level_"+a);
							Time.timeScale = 1;
						}
		}
		
		if (par!=null) {
			// Shown when this run's score equals the value stored under this level's score key,
			// and only when the score is positive.
			if(par.GetComponent<GUIMenu>()._score==PlayerPrefs.GetInt("level_"+par.GetComponent<GUIMenu>().curetlevel+"_score") && par.GetComponent<GUIMenu>()._score > 0)  {
							GUI.Label(new Rect (centrwidth,heightmenu+rectheight*4, widthbtn, rectheight), "New High Score! ", customGuiStyle);				
						}			
		}
		
		if (par!=null) {			
			if (par.GetComponent<GUIMenu>().lvl_fin) {												
				GUI.Label(new Rect (centrwidth, heightmenu+rectheight*1/2,widthbtn, rectheight), "Completed "+curlvl+" level", customGuiStyle);				
				
				// Stage one advances step on every OnGUI call, which can come more than once per
				// frame. With 33 per step and steps 150, step 150 shows 4950. The next call snaps
				// to exactly 5000, resets step and sets the rate for the time bonus.
				if (ringPoints != dropring*1000 && frames>=5) {
					if(step < steps)
					{
						step++;
						ringPoints = pointsPerStep*step;
					}
					else
					{
						ringPoints = dropring*1000;
						step = 0;
						pointsPerStep = (score-dropring*1000)/steps;
					}
				}
				
				
				GUI.Label(new Rect (centrwidth, heightmenu+rectheight*1,widthbtn, rectheight), "Rings: "+ dropring +" / "+ totalring +" = "+ringPoints, customGuiStyle);
				
				// With no time bonus, stage two never starts because timePoints already equals 0,
				// so this goes straight to the total stage.
				if (ringPoints==dropring*1000 && score-dropring*1000==0 && !timeCounted && frames>=5) {
					timePoints = 0;
					step = 0;
					pointsPerStep = score/steps;
					timeCounted=true;
				}
				
				// Stage two: the time bonus, score minus ring points, counts up the same way;
				// timeCounted starts stage three.
				if (ringPoints==dropring*1000 && timePoints != score-dropring*1000 && frames>=5)  {					
					if(step < steps && !timeCounted)
					{
						step++;
						timePoints = pointsPerStep*step;
					}
					else
					{
						timePoints = score-dropring*1000;
						step = 0;
						pointsPerStep = score/steps;
						timeCounted=true;
					}	
				}
				
				// Cuts the time to two decimals: 12.3456 becomes 1234/100 = 12.34.
				GUI.Label(new Rect (centrwidth, heightmenu+rectheight*2, widthbtn, rectheight), "Time: "+ (int)(timer*100)/100f +" / "+totalring*7+" c = "+timePoints, customGuiStyle);
				
				if (timeCounted) {		
					// The total climbs by score/steps on each call. Once step reaches steps it is
					// set to score exactly, which covers the remainder lost to integer division.
					if(step < steps)
					{
						step++;
						totalPoints = pointsPerStep*step;
					}
					else
					{
						totalPoints = score;
					}					
				}
				
				GUI.Label(new Rect (centrwidth, heightmenu+rectheight*3, widthbtn, rectheight), "Total score: "+ totalPoints, customGuiStyle);
							
				if (par.GetComponent<GUIMenu>().countlevels != par.GetComponent<GUIMenu>().curetlevel) {
					if (GUI.Button (new Rect (Screen.width-20-widthbtn2,heightmenu+rectheight*6,widthbtn2, rectheight-10), "Next level")) {
						int a = par.GetComponent<GUIMenu>().curetlevel+1;
						par.GetComponent<GUIMenu>().curetlevel = a;
						
						par.GetComponent<GUIMenu>().gameMode = true;
						
						loadin = true;
						
						Application.LoadLevel ("level_"+a);
						Time.timeScale = 1;
					}
					
				if(loadin)
					GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),listload);
				}
			}
		}
		
		// Drawn last, so the loading texture covers every button and label.
		if(loadin)
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),listload);
	}
	
}
