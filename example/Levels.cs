// The levels' objects, as the engine would load them from the game's scenes: what the scripts find
// by name or hold in their fields, with the values an inspector would set. Art is a blank
// placeholder named after its field.
using System;
using UnityEngine;

public static class Levels
{
	public static void Register ()
	{
		// The object is named "mainmenu" because btn and SoundScript look it up by that name;
		// countlevels of 40 matches the forty numbered scenes registered below.
		Engine.Register ("General_menu", () => {
			GUIMenu menu = Script<GUIMenu> (new GameObject ("mainmenu"));
			menu.countlevels = 40;
			menu.rectwidth = 400;
			Music ();
		});
		Engine.Register ("about", () => {
			Script<GUI_about> (new GameObject ("about"));
			Music ();
		});
		Engine.Register ("Season_select", () => {
			// icons is a Texture array, not a Texture, so Script leaves it alone and the two
			// placeholders are set here.
			Script<GUI_season_select> (new GameObject ("seasons")).icons = new[] { Art ("icon1"), Art ("icon2") };
			Music ();
		});
		Engine.Register ("Level_select", () => {
			Script<GUI_level_select> (new GameObject ("levels"));
			Music ();
		});
		// level_1 to level_40 are all built by the same Level method, so every numbered level has
		// one layout.
		for (int n = 1; n <= 40; n++)
			Engine.Register ("level_" + n, Level);
	}

	static void Level ()
	{
		// totalring of 5 matches the five objects tagged "ring" that the loop below makes.
		Setings_lvl setings = Script<Setings_lvl> (new GameObject ("Setings_lvl"));
		setings.totalring = 5;
		setings.ringfin = 3;

		// The sphere of radius 0.5 centred at y 0.6 has its bottom at 0.1, which is the top of the
		// Plane's 0.2-high box centred at y 0, so the ball starts resting on it.
		GameObject bounce = Place ("bounce", 0, 0.6f);
		bounce.AddComponent<SphereCollider> ().radius = 0.5f;
		bounce.AddComponent<Rigidbody> ();
		PlayerControl2 control = Script<PlayerControl2> (bounce);
		control.moveSpeed = 6;
		control.jumpForce = 7;
		control.grrad = 0.2f;
		// Prefab takes these objects out of the level list, so their scripts get no messages until
		// Instantiate copies them in; given a component such as this transform, Instantiate
		// returns the copy's matching component.
		GameObject endScreen = Engine.Prefab ("level_end");
		Script<GUI_lvl_end> (endScreen).prefab = Engine.Prefab ("blank").transform;
		Script<CollisionRings> (bounce).prefab = endScreen.transform;
		Script<PlayerControl> (Place ("ball", 0, 0.6f));

		foreach (string name in new[] { "btnleft", "btnright", "btnjump" }) {
			// GUITexture.HitTest reads the transform as a fraction of the screen, so 0.5, 0.5 is
			// the centre, 640, 360 on the 1280 by 720 screen.
			GameObject button = Place (name, 0.5f, 0.5f);
			button.AddComponent<GUITexture> ();
			Script<btn> (button);
		}
		Script<SoundScript> (new GameObject ("PlaySound"));
		// These names must match SoundScript's list, since its Start finds each one by name.
		foreach (string name in new[] { "JumpSound", "JumpWater", "RingSound", "RingSoundInWater", "EndSound" })
			new GameObject (name).AddComponent<AudioSource> ();

		GameObject camera = Place ("Main Camera", 0, 2);
		camera.AddComponent<Camera> ();
		camera.AddComponent<Skybox> ();
		Script<GUIscript> (camera);
		Script<GUI_info> (camera);
		Script<FPS> (camera);

		// i from 1 to 5 makes ring1 to ring5 at x 3 to 15; i of 6 makes the finish, tagged
		// "ringfin", at x 18.
		for (int i = 1; i <= 6; i++) {
			GameObject ring = Place (i < 6 ? "ring" + i : "finish", 3 * i, 1.5f);
			ring.tag = i < 6 ? "ring" : "ringfin";
			ring.AddComponent<BoxCollider> ().size = new Vector3 (0.2f, 2, 2);
			ring.AddComponent<Renderer> ();
		}
		GameObject plane = Place ("Plane", 0, 0);
		plane.tag = "Plane";
		plane.AddComponent<BoxCollider> ().size = new Vector3 (1000, 0.2f, 20);

		MovieBlock block = Script<MovieBlock> (Place ("block", 0, 0));
		block.speedMovie = 3;
		block.blockStart = Place ("blockStart", 20, 1);
		block.blockFin = Place ("blockFin", 26, 4);
		block.blockStart.AddComponent<Renderer> ();
		block.blockFin.AddComponent<Renderer> ();
		Music ();
	}

	/// <summary>
	/// Each scene builds its own MusicSound; playOnAwake makes Engine.Wake mark it played when the
	/// scene loads.
	/// </summary>
	static void Music ()
	{
		GameObject music = new GameObject ("MusicSound");
		music.AddComponent<AudioSource> ().playOnAwake = true;
		Script<MusicSound> (music);
	}

	static GameObject Place (string name, float x, float y)
	{
		GameObject gameObject = new GameObject (name);
		gameObject.transform.position = new Vector3 (x, y, 0);
		return gameObject;
	}

	static Texture Art (string name)
	{
		return new Texture { name = name };
	}

	// Adds the script with its skins and styles new and its art as placeholders, as the inspector
	// would fill them.
	static T Script<T> (GameObject gameObject) where T : MonoBehaviour, new()
	{
		// AddComponent calls no Awake, and Engine.Load wakes the scene only after the builder
		// returns, so values set after Script are in place by then. GetFields gives public fields
		// only, and a GUIStyle, not being a UnityEngine.Object, gets no name.
		T script = gameObject.AddComponent<T> ();
		foreach (var field in typeof (T).GetFields ()) {
			Type type = field.FieldType;
			if (type == typeof (GUIStyle) || type == typeof (GUISkin) || type == typeof (Texture) || type == typeof (Font) || type == typeof (Material)) {
				object art = Activator.CreateInstance (type);
				if (art is UnityEngine.Object asset)
					asset.name = field.Name;
				field.SetValue (script, art);
			}
		}
		return script;
	}
}
