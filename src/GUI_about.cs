/*
 * Draws the about screen: a full-screen image, credit labels in rows one seventh of the screen
 * high, a Back button and a link button. Start copies the font chosen by the persistent menu
 * object, so the text matches the screen size. Back destroys that persistent object before loading
 * the main menu.
 */
using System;
using UnityEngine;

public class GUI_about : MonoBehaviour
{
	public GUIStyle customGuiStyle;
	private string str;
	public Texture about_texture;
	public int height;
	public Font font_big;
	public Font font_small;
	public Font font_curet;
	public GameObject par;
	public GUISkin customSkin;

	void Start ()
	{
		height = Screen.height / 7;
		par =  GameObject.Find ("mainmenu");
		customGuiStyle.font = par.GetComponent<GUIMenu>().font_curet;
		customSkin.button.font = par.GetComponent<GUIMenu>().font_curet;
	}
	
	private void OnGUI ()
	{
		GUI.skin = customSkin;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), about_texture);

		// Escape acts the same as pressing Back.
		if (GUI.Button (new Rect (20, Screen.height - height - 10, Screen.width / 4, height), "<< Back") ||
		    Input.GetKey (KeyCode.Escape)) {
			DestroyObject(par);
			Application.LoadLevel("General_menu");

		}

		if(GUI.Button (new Rect (Screen.width - Screen.width / 4 - 20, Screen.height - height - 10, Screen.width / 4, height), "Website"))
		{
			Application.OpenURL ("http://www.studio.example/");
		}

		GUI.Label(new Rect(0, height * 0, Screen.width, height), " About ", customGuiStyle);
		GUI.Label(new Rect(0, height * 1, Screen.width, height), "Ballord Version 1.0", customGuiStyle);
		GUI.Label(new Rect(0, height * 2, Screen.width, height), "Developers", customGuiStyle);
		GUI.Label(new Rect(0, height * 3, Screen.width, height), "Petrov A. (Nova)", customGuiStyle);
		GUI.Label(new Rect(0, height * 4, Screen.width, height), "Smirnov B. (Echo)", customGuiStyle);
		GUI.Label(new Rect(0, height * 5, Screen.width, height), "Volkov C. (Pixel)", customGuiStyle);
	}
}
