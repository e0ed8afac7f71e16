/*
 * Builds every object the game's scripts look up by name, tag or field, and gives the host its
 * input calls. Register resets the Engine and builds the prefabs first, so each scene builder can
 * hand them to the scripts. It then registers CarSelect and LevelSelect, which both build through
 * Menu, and level1 to level20, which all build through Level. Open, Touch, Swipe, Hold and Shown
 * act for the player: they queue a load, send the touch plug-in's messages to Camera.main, press
 * an EasyButton or read a shown text. Register has to run before Open, since an unregistered scene
 * name is only logged as an error and nothing loads.
 */
using UnityEngine;

/// <summary>
/// The host's part of the scenes: the objects, names, tags, prefabs and inspector values that the
/// game's scripts look up. Art is left blank.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One vehicle prefab per entry of GameManager.costcar, in that order; every level hands the
	/// whole array to its ControlScript.
	/// </summary>
	public static GameObject[] vehicles;
	static GameObject traffic, spawn;

	/// <summary>Registers the prefabs, then the scenes in build order.</summary>
	public static void Register()
	{
		// Reset comes first, so calling Register again starts from an empty engine instead of
		// stacking duplicate scenes and prefabs.
		Engine.Reset();
		Engine.AddPrefab("BtContainer", LevelButton);
		Engine.AddPrefab("Load", () => new GameObject("Load"));
		Engine.AddPrefab("Show", () => new GameObject("Show"));
		Engine.AddPrefab("HitEffect", () => new GameObject("HitEffect"));
		// A null name keeps a prefab out of Resources.Load, so spawn and traffic are reached only
		// through these fields.
		spawn = Engine.AddPrefab(null, () => new GameObject("Spawn"));
		traffic = Engine.AddPrefab(null, () => {
			var car = new GameObject("auto");
			car.AddComponent<BoxCollider>();
			car.AddComponent<auto>();
			return car;
		});
		vehicles = new GameObject[GameManager.costcar.Length];
		for (int i = 0; i < vehicles.Length; i++) {
			vehicles[i] = Engine.AddPrefab(null, Vehicle);
		}
		Engine.AddScene("CarSelect", CarSelect);
		Engine.AddScene("LevelSelect", LevelSelect);
		// Build indices are CarSelect 0, LevelSelect 1, then levelN at N + 1, each level built by
		// the same Level method.
		for (int i = 1; i <= 20; i++) {
			Engine.AddScene("level" + i, Level);
		}
	}

	/// <summary>
	/// With the prices shown, pagecount is 2 here and 1 for LevelSelect, the last index of each
	/// price array.
	/// </summary>
	public static void CarSelect() => Menu(false, GameManager.costcar.Length - 1);

	public static void LevelSelect() => Menu(true, GameManager.costlvl.Length - 1);

	static void Menu(bool create, int pagecount)
	{
		// Tagged MainCamera so that it is Camera.main, the object that Touch and Swipe send their
		// messages to.
		GameObject camera = Child("Camera", null, 0, 20, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		MenuCreator menu = camera.AddComponent<MenuCreator>();
		menu.create = create;
		menu.pagecount = pagecount;
		menu.BaseMenu = Child("BaseMenu", camera);
		foreach (string button in new[] { "gauche", "droite", "Start" }) {
			Child(button, menu.BaseMenu);
		}
		foreach (string text in new[] { "money", "cost", "buy" }) {
			Text(text, menu.BaseMenu);
		}
		Child("Option", camera);
		menu.OptionMenu = Child("OptionMenu", camera);
		foreach (string option in new[] { "Control", "Quality", "Sound" }) {
			Text(option, menu.OptionMenu);
		}
	}

	public static void Level()
	{
		// CameraScript keeps the camera's offset to its target from when its Start finds a target,
		// so this position sets that follow offset.
		GameObject camera = Child("Camera", null, 0, 5, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraScript>();
		GameObject control = new GameObject("control");
		Pad pad = control.AddComponent<Pad>();
		pad.fx1 = camera.AddComponent<glareFxCheapSM20>();
		pad.fx2 = camera.AddComponent<AmplifyColorEffect>();
		pad.Menucontrol = Buttons("Menucontrol", "haut", "bas", "gauche", "droite", "boost");
		pad.Menuend = Buttons("Menuend", "next", "back");
		Text("BestScore", pad.Menuend);
		Text("StartInfo", null);
		pad.spine = new GameObject("spine");
		ControlScript controls = control.AddComponent<ControlScript>();
		controls.vehicles = vehicles;
		controls.mainCam = camera.transform;
		controls.noMenu = true;
		controls.hud = Text("HUD", null).transform;
		controls.hud.gameObject.AddComponent<HUDScript>();
		Child("START", null, 0, 1, 0);

		// Traffic: eight lanes that follow the camera, four each way, cars going under MAP.
		new GameObject("MAP");
		infinitemover mover = new GameObject("traffic").AddComponent<infinitemover>();
		mover.Bike = camera;
		mover.automo = new[] { traffic };
		var lanes = new checkAutoIn[8];
		for (int i = 0; i < 8; i++) {
			// The test i % 4 < 2 puts lanes 1, 2, 5 and 6 at x -100 and the rest at x 100, while z
			// steps by 10, so lane 8 sits at z 70, all relative to traffic.
			GameObject lane = Child("lane" + (i + 1), mover.gameObject, i % 4 < 2 ? -100 : 100, 0, 10 * i);
			lane.AddComponent<BoxCollider>();
			lanes[i] = lane.AddComponent<checkAutoIn>();
		}
		(mover.check, mover.check2, mover.check3, mover.check4) = (lanes[0], lanes[1], lanes[2], lanes[3]);
		(mover.check5, mover.check6, mover.check7, mover.check8) = (lanes[4], lanes[5], lanes[6], lanes[7]);

		// Targets to hit, points where the arrow's Spawn marker may stand, and water.
		for (int i = 1; i <= 3; i++) {
			// Targets stand at z 50, 100 and 150, and the respawn points at x 80, 160 and 240, all
			// at z 80.
			GameObject target = Child("target" + i, null, 0, 1, 50 * i);
			target.tag = "Finish";
			target.AddComponent<BoxCollider>();
			target.AddComponent<Rotate>().speed = new Vector3(0, 90, 0);
			Child("respawn" + i, null, 80 * i, 0, 80).tag = "Respawn";
		}
		new GameObject("fleche").AddComponent<flechelookat>().prefab = spawn;
		GameObject water = Child("water", null, 0, -2, 200);
		water.AddComponent<BoxCollider>();
		water.AddComponent<WaterScript>().flow = new Vector3(0, 0, 5);
	}

	// A vehicle: its root, a wheel over a tire, and a body that hits targets.
	static GameObject Vehicle()
	{
		var car = new GameObject("Vehicle");
		car.AddComponent<VehicleParent>();
		car.AddComponent<Rigidbody>();
		GameObject wheel = Child("wheel", car);
		wheel.AddComponent<WheelCollider>();
		wheel.AddComponent<CarWheelColScript>();
		GameObject tire = Child("tire", wheel);
		tire.AddComponent<CapsuleCollider>();
		tire.AddComponent<WheelEnhance>();
		Child("body", car).AddComponent<checkhit>();
		return car;
	}

	static GameObject LevelButton()
	{
		var button = new GameObject("BtContainer");
		foreach (string part in new[] { "Locked", "Stars", "BtBase" }) {
			Child(part, button);
		}
		Child("A_LevelText", button).AddComponent<TextMesh>();
		return button;
	}

	static GameObject Buttons(string group, params string[] names)
	{
		GameObject parent = new GameObject(group);
		foreach (string button in names) {
			Child(button, parent).AddComponent<EasyButton>();
		}
		return parent;
	}

	static EasyFontTextMesh Text(string name, GameObject parent) => Child(name, parent).AddComponent<EasyFontTextMesh>();

	static GameObject Child(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		var child = new GameObject(name);
		// The parent is set first because localPosition is then measured from the parent's
		// position; a null parent makes it the world position.
		child.transform.parent = parent ? parent.transform : null;
		child.transform.localPosition = new Vector3(x, y, z);
		return child;
	}

	/// <summary>Loads a scene as Unity does: at the end of a frame.</summary>
	public static void Open(string scene)
	{
		// LoadLevel only queues the scene, and this Frame builds it at its end, so the scene's
		// objects exist on return but their Start waits for the next frame.
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	/// <summary>The touch library's broadcast of a touch on the named object, to the menu.</summary>
	public static void Touch(string name) =>
		Camera.main.gameObject.SendMessage("On_TouchStart", new Gesture { pickObject = GameObject.Find(name) });

	public static void Swipe(Gesture.SwipeDirection direction) =>
		Camera.main.gameObject.SendMessage("On_SwipeEnd", new Gesture { swipe = direction });

	/// <summary>
	/// This only sets held; the button raises its events in its own Update on the next frame. Find
	/// sees active objects only, so the button must be active.
	/// </summary>
	public static void Hold(string button, bool held) => GameObject.Find(button).GetComponent<EasyButton>().held = held;

	public static string Shown(string name) => GameObject.Find(name).GetComponent<EasyFontTextMesh>().Text;
}
