using UnityEngine;

/// <summary>
/// Music player that mutes itself while the menu's togglemusic is on.
/// </summary>
public class MusicSound : MonoBehaviour {
	private GameObject mm;
	
	// Use this for initialization
	void Start () {			
		// If an older player is still there, the new one is removed so music doesn't play twice.
		if (GameObject.Find("MusicSound_Old")!=null) Destroy(GameObject.Find("MusicSound"));
	}
	
	// Update is called once per frame
	void Update () {				
		mm = GameObject.Find("mainmenu");
		if (!mm.GetComponent<GUIMenu>().togglemusic)
			{
				if(audio.mute)
				{
					audio.mute=false;
				}
			}
		else {
				if(!audio.mute)
				{
					audio.mute=true;
				}
				
		}
	}
}
