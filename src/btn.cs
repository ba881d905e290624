using UnityEngine;

/// <summary>
/// On-screen touch button, shown only with Touch-button input; move is true while a touch is on it.
/// </summary>
public class btn : MonoBehaviour
{
	public bool move;

	// Public so the pause menu can call it again when the input option changes.
	public void Start ()
	{
		GetComponent<GUITexture>().enabled = GameObject.Find ("mainmenu").GetComponent<GUIMenu>().toggleBool2;
	}

	// Update is called once per frame
	void Update ()
	{
		move = false;
		if (GetComponent<GUITexture>().enabled)
			for (int i = 0; i < Input.touchCount; i++)
				if (GetComponent<GUITexture>().HitTest (Input.GetTouch(i).position))
					move = true;
	}
}
