// Stand-in for the Unity engine (not the engine itself): objects, their components and the
// object calls that the game's scripts make.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Removes the object at the end of the frame; null does nothing.
		public static void Destroy (Object obj)
		{
			if (obj is GameObject gameObject)
				Engine.removals.Add (gameObject);
		}

		public static void DestroyObject (Object obj)
		{
			Destroy (obj);
		}

		// Keeps the object, or the object of the component given, through level loads.
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject gameObject = target as GameObject ?? (target as Component)?.gameObject;
			if (gameObject != null)
				gameObject.kept = true;
		}

		// Copies the object with copies of its components and their field values into the level.
		public static Object Instantiate (Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components.Clear ();
			foreach (Component component in source.components)
				copy.Add (component.Copy ());
			Engine.Wake ();
			if (original is GameObject)
				return copy;
			return copy.components[source.components.IndexOf ((Component)original)];
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;

		// A new object joins the loaded level, as in Unity.
		public GameObject (string name)
		{
			this.name = name;
			Add (new Transform ());
			Engine.objects.Add (this);
		}

		internal void Add (Component component)
		{
			component.gameObject = this;
			components.Add (component);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal bool awoken, started;

		internal Component Copy ()
		{
			Component copy = (Component)MemberwiseClone ();
			copy.awoken = copy.started = false;
			return copy;
		}

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Rotate (Vector3 eulerAngles)
		{
			rotation.eulerAngles = rotation.eulerAngles + eulerAngles;
		}
	}
}
