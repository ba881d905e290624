/*
 * Prepares the level and draws the in-level top bar. Start picks the skybox material by
 * level-number range and zeroes the run counters on the "mainmenu" GUIMenu. OnGUI draws only while
 * that object exists, menu mode is off, the level is not finished and bounce's SphereCollider is
 * enabled. The bar shows the level number, a pause button, the rings remaining, the rings still
 * needed to finish and the whole seconds since the level loaded.
 */
using UnityEngine;

public class GUIscript : MonoBehaviour {
	public GUIStyle customGuiStyle;	
	
	private string str;
	private int seconds;
	
	public Texture tex;
	public Texture up;
	public Texture stop;
	public Texture finpng;
	public Texture timepng;
	
	public Texture texcuretlevel;
	
	public Material sk1;
	public Material sk2;
	public Material sk3;
	public Material sk4;
	private GameObject mm;
	private GameObject sb;
	
	public GUISkin customSkin_lvl;
		
	private float height_up;
	
	private GameObject bounce;
	
	// Use this for initialization
	void Start () {		
		mm = GameObject.Find("mainmenu");
			
		// Levels 1–10, 11–20, 21–30 and 31–40 each get one material; other level numbers keep the
		// camera's current skybox.
		if (mm.GetComponent<GUIMenu>().curetlevel>=1 && mm.GetComponent<GUIMenu>().curetlevel<=10) {
			camera.GetComponent<Skybox>().material = sk1;
		}
		if (mm.GetComponent<GUIMenu>().curetlevel>=11 && mm.GetComponent<GUIMenu>().curetlevel<=20) {
			camera.GetComponent<Skybox>().material = sk2;
		}
		if (mm.GetComponent<GUIMenu>().curetlevel>=21 && mm.GetComponent<GUIMenu>().curetlevel<=30) {
			camera.GetComponent<Skybox>().material = sk3;
		}
		if (mm.GetComponent<GUIMenu>().curetlevel>=31 && mm.GetComponent<GUIMenu>().curetlevel<=40) {
			camera.GetComponent<Skybox>().material = sk4;
		}
		
		mm.GetComponent<GUIMenu>()._score = 0;
		mm.GetComponent<GUIMenu>()._drop = 0;
		mm.GetComponent<GUIMenu>()._time = 0;
		mm.GetComponent<GUIMenu>()._total = 0;		
		customGuiStyle.font = mm.GetComponent<GUIMenu>().font_curet;	
		
		// Every bar element is a square of this size, laid left to right with gaps of a tenth of
		// it.
		height_up = Screen.height*0.13f;
		
		bounce = GameObject.Find("bounce");
	}
	
	void OnGUI () {
		
		GUI.skin = customSkin_lvl;
		
		if ((mm!=null) && !mm.GetComponent<GUIMenu>().menuMode && !mm.GetComponent<GUIMenu>().lvl_fin && bounce.GetComponent<SphereCollider>().enabled) {
		GUI.DrawTexture(new Rect(0,0,Screen.width,height_up), up);
		
		GUI.DrawTexture(new Rect(0,0,height_up,height_up), texcuretlevel);		
		GUI.Label(new Rect (0, 0, height_up,height_up), "  "+ mm.GetComponent<GUIMenu>().curetlevel, customGuiStyle);
			
		
		// Setting menuMode also hides this bar through the check above, and timeScale 0 freezes
		// time.
		if (GUI.Button(new Rect(height_up+height_up*0.1f,0,height_up,height_up)," ")) {
			mm.GetComponent<GUIMenu>().menuMode = true;
			mm.GetComponent<GUIMenu>().optionsMode = false;
			Time.timeScale = 0;
		}
		
		
		// Setings_lvl is looked up by name on every OnGUI call.
		GameObject setings = GameObject.Find("Setings_lvl");
		int totalring = setings.GetComponent<Setings_lvl>().totalring;
		int dropring = setings.GetComponent<Setings_lvl>().dropring;
		int ringfin = setings.GetComponent<Setings_lvl>().ringfin;
		GUI.DrawTexture(new Rect(height_up+height_up+height_up*0.2f,0,height_up,height_up), tex);
		GUI.Label(new Rect(height_up+height_up+height_up*0.2f,0,height_up,height_up),string.Empty+(totalring-dropring), customGuiStyle);
		
		// Example: ringfin 10 and dropring 7 show the stop icon with 3. Once dropring reaches 10,
		// the finish icon replaces it.
		if (ringfin - dropring <=0) {
			GUI.DrawTexture(new Rect(Screen.width/2 - height_up/2, 0, height_up,height_up), finpng);
			}
			else {
				GUI.DrawTexture(new Rect(Screen.width/2 - height_up/2, 0, height_up,height_up), stop);
				GUI.Label(new Rect(Screen.width/2 - height_up/2, 0, height_up,height_up),string.Empty+(ringfin-dropring), customGuiStyle);
			}
		
		// The cast truncates, so 12.9 seconds shows as 12.
		seconds = (int)Time.timeSinceLevelLoad;
				
		GUI.DrawTexture(new Rect(Screen.width - height_up*2+height_up/10,0,height_up,height_up), timepng);
		
		GUI.Label(new Rect(Screen.width-height_up,0,height_up,height_up),string.Empty+seconds, customGuiStyle);
		

		}
	}
}
