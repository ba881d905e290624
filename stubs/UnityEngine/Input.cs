// Stand-in for the Unity engine (not the engine itself): input. Keys, touches and the
// accelerometer are set by the console example, which plays the device.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { A, D, W, Escape, Menu }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		public static Touch GetTouch (int index)
		{
			return touches[index];
		}
	}
}
