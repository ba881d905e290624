/*
 * Counts the rings the player passes through. When the finish ring is passed, it fills the
 * persistent menu object with the level result and keeps the best result in PlayerPrefs. Start
 * resets the counters on the object found as "Setings_lvl" and caches the "bounce" player object.
 * OnTriggerExit then updates those counters each time another collider leaves this trigger. A ring
 * counts once: it is painted red on its first exit, and red rings are skipped after that.
 */
using UnityEngine;

public class CollisionRings : MonoBehaviour
{
	public Transform prefab;
	GameObject setings;
	GameObject bounceObject;
	public bool open;
	// Use this for initialization
	void Start ()
	{
		setings = GameObject.Find ("Setings_lvl");
		// Reset here so dropring holds only the rings passed since this object started.
		setings.GetComponent<Setings_lvl>().dropring = 0;
		setings.GetComponent<Setings_lvl>().end_lvl = false;
		bounceObject = GameObject.Find("bounce");
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "ring" && other.gameObject.renderer.material.color != Color.red) {
			// The ring sound is chosen by the isWater flag on the player control.
			if(!bounceObject.GetComponent<PlayerControl2>().isWater)
				GameObject.Find("RingSound").GetComponent<AudioSource>().Play();
			else
				GameObject.Find("RingSoundInWater").GetComponent<AudioSource>().Play();
			setings.GetComponent<Setings_lvl>().dropring = setings.GetComponent<Setings_lvl>().dropring + 1;
			// Red marks the ring as counted, which the colour check above uses to block a second
			// count.
			other.gameObject.renderer.material.color = Color.red;
		}
		if (other.gameObject.tag == "ringfin") {
			other.gameObject.renderer.material.color = Color.green;
			setings.GetComponent<Setings_lvl>().end_lvl = true;
			GameObject.Find ("mainmenu").GetComponent<GUIMenu>().lvl_fin = true;
			Instantiate (prefab);
			GameObject.Find ("EndSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("mainmenu").GetComponent<GUIMenu> ()._drop = setings.GetComponent<Setings_lvl>().dropring;
			// The time bonus is totalring * 1000 minus the elapsed time in hundredths of a second,
			// and it is added only while totalring * 700 still exceeds that time. For example, 5
			// rings, 3 dropped and 20 s: 3500 - 2000 > 0, so the score is 3000 + (5000 - 2000) =
			// 6000. Otherwise only the dropped rings score 1000 each.
			if(setings.GetComponent<Setings_lvl>().totalring * 7 * 100 - (int)(Time.timeSinceLevelLoad*100) > 0)
				GameObject.Find ("mainmenu").GetComponent<GUIMenu> ()._score = setings.GetComponent<Setings_lvl>().dropring * 1000 + (setings.GetComponent<Setings_lvl>().totalring * 10 * 100 - (int)(Time.timeSinceLevelLoad*100));
			else
				GameObject.Find ("mainmenu").GetComponent<GUIMenu> ()._score = setings.GetComponent<Setings_lvl>().dropring * 1000;
			GameObject.Find ("mainmenu").GetComponent<GUIMenu> ()._time = Time.timeSinceLevelLoad;
			GameObject.Find ("mainmenu").GetComponent<GUIMenu> ()._total = setings.GetComponent<Setings_lvl>().totalring;
			// A missing key reads as 0, so the first finish of a scene always saves. After that,
			// only a higher score replaces the stored score, drop, total and time, all keyed by
			// the scene name. The score is computed again with the same rule as above.
			if (PlayerPrefs.GetInt (Application.loadedLevelName + "_score") < GameObject.Find ("mainmenu").GetComponent<GUIMenu> ()._score) {
				if(setings.GetComponent<Setings_lvl>().totalring * 7 * 100 - (int)(Time.timeSinceLevelLoad*100) > 0)
					PlayerPrefs.SetInt (Application.loadedLevelName + "_score", setings.GetComponent<Setings_lvl>().dropring * 1000 + (setings.GetComponent<Setings_lvl>().totalring * 10 * 100 - (int)(Time.timeSinceLevelLoad*100)));
				else
					PlayerPrefs.SetInt (Application.loadedLevelName + "_score", setings.GetComponent<Setings_lvl>().dropring * 1000);
				PlayerPrefs.SetInt (Application.loadedLevelName + "_drop", setings.GetComponent<Setings_lvl>().dropring);
				PlayerPrefs.SetInt (Application.loadedLevelName + "_total", setings.GetComponent<Setings_lvl>().totalring);
				PlayerPrefs.SetFloat (Application.loadedLevelName + "_time", Time.timeSinceLevelLoad);
				PlayerPrefs.Save ();
			}
		}
	}
}
