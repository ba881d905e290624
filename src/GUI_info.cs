/*
 * Shows two hint labels during play, but only while the pause menu is closed, the Accelerometer
 * option is checked and the level is not finished. All three flags come from the persistent menu
 * object, and nothing is drawn if that object was not found at Start.
 */
using UnityEngine;

public class GUI_info : MonoBehaviour
{
	public GUIStyle customGuiStyle;
	private string str;
	public Texture tex;
	private GameObject mm;

	void Start ()
	{
		mm = GameObject.Find ("mainmenu");
		if (mm != null)
			customGuiStyle.font = mm.GetComponent<GUIMenu>().font_curet;
	}
	
	private void OnGUI ()
	{
		if (mm != null) {
			if (!mm.GetComponent<GUIMenu> ().menuMode && mm.GetComponent<GUIMenu> ().toggleBool && !mm.GetComponent<GUIMenu> ().lvl_fin) {
				GUI.Label (new Rect (Screen.width / 2 - 225, 75, 450, 50), " Touch the screen to jump ", customGuiStyle);
				GUI.Label (new Rect (Screen.width / 2 - 225, 125, 450, 50), " Collect all the rings to complete ", customGuiStyle);
			}
		}
	}
}
