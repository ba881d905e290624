/*
 * Shows a frame rate averaged over windows of updateInterval real seconds: Update counts frames
 * and closes each window, and OnGUI draws the last average near the bottom-left corner.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
	float lastInterval;
	int frames = 0;
	float fps = 0;
	public float updateInterval = 0.5f;

	// Use this for initialization
	void Start ()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
	
	void OnGUI ()
	{
		GUI.Label(new Rect(0,Screen.height-50,200,100), "FPS = " + fps.ToString( "f2" ));
	}
	
	// Update is called once per frame
	void Update ()
	{	
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval)
		{
			// For example, 30 frames over 0.5 s gives 60. Real time is used, so a timeScale of 0
			// does not stop the reading.
			fps = frames / (timeNow - lastInterval);
			frames = 0;
			lastInterval = timeNow;
		}
	}
}
