using UnityEngine;

/// <summary>
/// Mutes the level's sound effects while the menu's togglesound (Sound Off) is on.
/// </summary>
public class SoundScript : MonoBehaviour
{
	private string[] sounds = {"JumpSound", "JumpWater", "RingSound", "RingSoundInWater", "EndSound"};

	// Public so the pause menu can call it again when the sound option changes.
	public void Start ()
	{
		GameObject mm = GameObject.Find ("mainmenu");
		foreach (string sound in sounds)
			GameObject.Find (sound).GetComponent<AudioSource>().mute = mm.GetComponent<GUIMenu>().togglesound;
	}
}
