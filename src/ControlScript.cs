/*
 * Sets up a driving scene. Start copies inspector settings into static fields, such as input axis
 * names, spawn data, the camera, boost materials, units and tire-mark settings, so other scripts
 * can read them without a reference to this component. Start then launches a short coroutine that
 * spawns the prefab chosen by GameManager.incar at the object named "START". While no prefab is
 * assigned and noMenu is false, OnGUI draws a selection and options menu, and a pick there spawns
 * at spawnPointSet instead. Both spawn paths apply the same boost floors and point CameraScript
 * and HUDScript at the new vehicle's transform. Update publishes frame timing, handles restart and
 * calls Pad.crash when the vehicle falls below fallLimit.
 */
using UnityEngine; using System.Collections; using System;


[Serializable]
public class ControlScript : MonoBehaviour
{
	/// <summary>
	/// Static fields marked NonSerialized are not saved with the scene and only get values in
	/// Start, so they hold defaults (zero, null) until this component's Start has run.
	/// </summary>
	[NonSerializedAttribute]
	public static float delta;

	[NonSerializedAttribute]
	public static float frameDelta;

	/// <summary>
	/// Time.fixedDeltaTime scaled by 50, written in FixedUpdate; see the worked example there.
	/// </summary>
	[NonSerializedAttribute]
	public static float fixedDelta;

	/// <summary>
	/// When true, Start hides the title, OnGUI draws no menu, and Update may switch the HUD on for
	/// whatever the camera targets.
	/// </summary>
	public bool noMenu = false;

	public bool noHud = false;

	/// <summary>
	/// Holds the chosen prefab, not the spawned instance; OnGUI stops drawing the menu once this is
	/// set.
	/// </summary>
	private GameObject vehicle;

	/// <summary>
	/// -1 means nothing picked; a menu button sets 0 to 12 and the same OnGUI pass spawns from it.
	/// </summary>
	private int vehicleIndex = -1;

	/// <summary>
	/// The spawned instance; Update checks its height every frame.
	/// </summary>
	private GameObject newVehicle;

	/// <summary>
	/// Indexed by GameManager.incar in wait() and by 0 to 12 from the menu buttons, so every button
	/// index needs an entry.
	/// </summary>
	public GameObject[] vehicles;

	[NonSerializedAttribute]
	public static Vector3 spawnPoint;

	/// <summary>
	/// Used directly by the menu spawn; the static copy spawnPoint is only filled in Start.
	/// </summary>
	public Vector3 spawnPointSet = new Vector3(0, 7, 0);

	[NonSerializedAttribute]
	public static Vector3 spawnRot;

	/// <summary>
	/// A direction, not Euler angles: the menu spawn passes it to Quaternion.LookRotation with
	/// world up.
	/// </summary>
	public Vector3 spawnRotation = Vector3.forward;

	public Transform mainCam;

	[NonSerializedAttribute]
	public static Transform cam;

	public GameObject title;

	/// <summary>
	/// Toggled by the menu and copied to VehicleParent.autoShift at spawn, so toggling later does
	/// not reach a vehicle already spawned.
	/// </summary>
	private bool automaticShift = true;

	/// <summary>
	/// Cycles 0 to 4 in the menu; types 2, 3 and 4 get minimum boost values when setBoostPower is
	/// true.
	/// </summary>
	private int boostType = 0;

	public bool useMetricUnits = false;

	[NonSerializedAttribute]
	public static bool metricUnits;

	/// <summary>
	/// The minimums use Mathf.Max, so a prefab's higher value survives: with type 2, a burn rate of
	/// 4 becomes 5, while 6 stays 6.
	/// </summary>
	public bool setBoostPower = true;

	public Transform hud;

	public Material[] hudBoostMaterials;

	[NonSerializedAttribute]
	public static Material[] boostMaterials;

	/// <summary>
	/// Update treats a vehicle whose y position is below this value as fallen.
	/// </summary>
	public float fallLimit = -300;

	[NonSerializedAttribute]
	public static Transform tireMark;

	public Transform tireMarkObject;

	[NonSerializedAttribute]
	public static int tireMarkLength = 0;

	public int tireMarkLengthSet = 100;

	[NonSerializedAttribute]
	public static int tireMarkQuality = 0;

	public int tireMarkQualitySet = 10;

	[NonSerializedAttribute]
	public static int tireMarkTime = 0;

	public int tireMarkTimeSet = 10000;

	[NonSerializedAttribute]
	public static string accelAxisStatic;

	[NonSerializedAttribute]
	public static string gasAxisStatic;

	[NonSerializedAttribute]
	public static string brakeAxisStatic;

	[NonSerializedAttribute]
	public static string steerAxisStatic;

	[NonSerializedAttribute]
	public static string flipAxisStatic;

	[NonSerializedAttribute]
	public static string rollAxisStatic;

	[NonSerializedAttribute]
	public static string boostButtonStatic;

	[NonSerializedAttribute]
	public static string ebrakeButtonStatic;

	[NonSerializedAttribute]
	public static string upShiftButtonStatic;

	[NonSerializedAttribute]
	public static string downShiftButtonStatic;

	[NonSerializedAttribute]
	public static string camAxisXStatic;

	[NonSerializedAttribute]
	public static string camAxisYStatic;

	[NonSerializedAttribute]
	public static string changeCamModeButtonStatic;

	[NonSerializedAttribute]
	public static string changeCamPosButtonStatic;

	[NonSerializedAttribute]
	public static string lookBackButtonStatic;

	[NonSerializedAttribute]
	public static string resetButtonStatic;

	[NonSerializedAttribute]
	public static string respawnButtonStatic;

	[NonSerializedAttribute]
	public static string restartButtonStatic;

	/// <summary>
	/// Each name must match an entry in Unity's Input Manager; the Input calls throw an
	/// ArgumentException for names that are not set up.
	/// </summary>
	public string accelAxis = "Accel";

	public string gasAxis = "Gas";

	public string brakeAxis = "Brake";

	public string steerAxis = "Horizontal";

	public string flipAxis = "Vertical";

	public string rollAxis = "Roll";

	public string boostButton = "Boost";

	public string ebrakeButton = "EBrake";

	public string upShiftButton = "UpShift";

	public string downShiftButton = "DownShift";

	public string camAxisX = "CameraX";

	public string camAxisY = "CameraY";

	public string changeCamModeButton = "Camera Mode";

	public string changeCamPosButton = "Camera Pos";

	public string lookBackButton = "Fire2";

	public string resetButton = "Reset";

	public string respawnButton = "Respawn";

	public string restartButton = "Restart";

	/// <summary>
	/// Found in Start on the object named "control"; Update calls crash() on it.
	/// </summary>
	private Pad pad;

	public virtual void Start()
	{
		// If no object named "control" exists, Find returns null and this line throws, so none of
		// the static copies below get assigned.
		pad = (Pad) GameObject.Find("control").GetComponent("Pad");
		// The copies happen before the coroutine starts, so the spawned vehicle and camera can
		// already read them.
		accelAxisStatic = accelAxis;
		gasAxisStatic = gasAxis;
		brakeAxisStatic = brakeAxis;
		steerAxisStatic = steerAxis;
		flipAxisStatic = flipAxis;
		rollAxisStatic = rollAxis;
		boostButtonStatic = boostButton;
		ebrakeButtonStatic = ebrakeButton;
		upShiftButtonStatic = upShiftButton;
		downShiftButtonStatic = downShiftButton;
		camAxisXStatic = camAxisX;
		camAxisYStatic = camAxisY;
		changeCamModeButtonStatic = changeCamModeButton;
		changeCamPosButtonStatic = changeCamPosButton;
		lookBackButtonStatic = lookBackButton;
		resetButtonStatic = resetButton;
		respawnButtonStatic = respawnButton;
		restartButtonStatic = restartButton;
		spawnPoint = spawnPointSet;
		spawnRot = spawnRotation;
		cam = mainCam;
		boostMaterials = hudBoostMaterials;
		metricUnits = useMetricUnits;
		tireMark = tireMarkObject;
		tireMarkLength = tireMarkLengthSet;
		tireMarkQuality = tireMarkQualitySet;
		tireMarkTime = tireMarkTimeSet;
		// title as a bool is Unity's null check, which is also false for a destroyed object.
		if (noMenu && title)
			{
				title.SetActive(false);
			}
		// Spawning is deferred to the coroutine, so the menu in OnGUI can be drawn before wait()
		// assigns vehicle.
		StartCoroutine(wait());
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so the spawn is delayed by 0.15 s of game time and stalls
	/// while Time.timeScale is 0.
	/// </summary>
	public virtual IEnumerator wait()
	{
		yield return new WaitForSeconds(0.15f);
		// GameManager.incar must be a valid index into vehicles, and an object named "START" must
		// exist, or this coroutine throws before spawning.
		vehicle = vehicles[GameManager.incar];
		GameObject startPos = GameObject.Find("START");
		// Uses START's position and rotation; the menu path uses spawnPointSet and spawnRotation
		// instead.
		newVehicle = (GameObject) Instantiate(vehicle, startPos.transform.position, startPos.transform.rotation);
		((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).autoShift = automaticShift;
		((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostType = boostType;
		// Replaces the "(Clone)" suffix Instantiate adds to the name.
		newVehicle.name = "Car";
		// The same three boost branches appear in the menu spawn in OnGUI; change both together.
		if (setBoostPower)
			{
				if (boostType == 2)
					{
						((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate = Mathf.Max(5, ((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate);
						((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostPower = Mathf.Max(0.8f, ((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostPower);
					}
				if (boostType == 3)
					{
						((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate = Mathf.Max(3, ((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate);
					}
				if (boostType == 4)
					{
						((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate = Mathf.Max(3, ((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate);
						((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostPower = Mathf.Max(2, ((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostPower);
					}
			}
		((CameraScript) cam.GetComponent(typeof(CameraScript))).target = newVehicle.transform;
		((CameraScript) cam.GetComponent(typeof(CameraScript))).Start();
		// The camera is retargeted whatever the flags; the HUD is only enabled when one is
		// assigned and noHud is false.
		if (hud && !noHud)
			{
				hud.gameObject.SetActive(true);
				((HUDScript) hud.GetComponent(typeof(HUDScript))).target = newVehicle.transform;
				((HUDScript) hud.GetComponent(typeof(HUDScript))).Start();
			}
	}

	public virtual void Update()
	{
		// Milliseconds of game time for this frame: Time.deltaTime is already scaled by
		// Time.timeScale, so a 16.7 ms frame at timeScale 0.5 gives 8.35. frameDelta below keeps
		// the unscaled value.
		delta = Time.deltaTime * 1000;
		// Unscaled, so it keeps advancing even when Time.timeScale is 0.
		frameDelta = Time.unscaledDeltaTime * 1000;
		// Time.timeScale persists across level loads, so it is reset to 1 first or a paused or
		// slowed game would reload still slowed.
		if (Input.GetButtonDown(restartButton))
			{
				Time.timeScale = 1;
				// Reloads the current scene; static fields keep their old values until the new
				// Start copies over them.
				Application.LoadLevel(Application.loadedLevel);
			}
		// Written as a negation, so a NaN height also counts as fallen. pad.crash() ends the
		// round once, however many frames the vehicle stays below fallLimit.
		if (newVehicle && !(newVehicle.transform.position.y >= fallLimit))
			{
				pad.crash();
			}
		// Only in noMenu mode: once the camera has a target and the HUD is still inactive, it is
		// enabled. The activeSelf check makes this run once, and the HUD follows the camera's
		// target rather than newVehicle.
		if ((hud && noMenu && !noHud) && (!hud.gameObject.activeSelf && ((CameraScript) cam.GetComponent(typeof(CameraScript))).target))
			{
				hud.gameObject.SetActive(true);
				((HUDScript) hud.GetComponent(typeof(HUDScript))).target = ((CameraScript) cam.GetComponent(typeof(CameraScript))).target;
				((HUDScript) hud.GetComponent(typeof(HUDScript))).Start();
			}
	}

	public virtual void FixedUpdate()
	{
		// At the default fixed step of 0.02 s this gives 1.0; a step of 0.01 s gives 0.5.
		fixedDelta = Time.fixedDeltaTime * 50;
	}

	/// <summary>
	/// Unity can call OnGUI several times per frame for different events, while GUI.Button returns
	/// true only on the event that handles the click. So vehicleIndex is set and used within a
	/// single pass.
	/// </summary>
	public virtual void OnGUI()
	{
		if (!vehicle && !noMenu)
			{
				if (title)
					{
						title.SetActive(true);
					}
				// Rects are built from screen fractions: on 1920x1080, (0.35, 0.3) gives x 672, y
				// 324, and each button is 192 wide (0.1 of width) and 54 high (0.05 of height).
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.3f)).x, ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.3f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "RWD Car") && !vehicle)
					{
						// Only records the choice; the spawn happens further down in this same
						// pass.
						vehicleIndex = 0;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.4f)).x, ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.4f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "FWD Car") && !vehicle)
					{
						vehicleIndex = 1;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.5f)).x, ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.5f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "Bike") && !vehicle)
					{
						vehicleIndex = 2;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.6f)).x, ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.6f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "MonoWheel") && !vehicle)
					{
						vehicleIndex = 3;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.7f)).x, ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.7f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "4WD Truck") && !vehicle)
					{
						vehicleIndex = 4;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.8f)).x, ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.8f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "Limousine") && !vehicle)
					{
						vehicleIndex = 5;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.3f)).x, ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.3f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "Small Car") && !vehicle)
					{
						vehicleIndex = 6;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.4f)).x, ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.4f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "Monster Truck") && !vehicle)
					{
						vehicleIndex = 7;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.5f)).x, ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.5f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "3 Wheeler #1") && !vehicle)
					{
						vehicleIndex = 8;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.6f)).x, ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.6f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "3 Wheeler #2") && !vehicle)
					{
						vehicleIndex = 9;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.7f)).x, ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.7f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "Dragster") && !vehicle)
					{
						vehicleIndex = 10;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.8f)).x, ViewportUtility.NormalViewPos(new Vector2(0.55f, 0.8f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "Tank") && !vehicle)
					{
						vehicleIndex = 11;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.75f, 0.3f)).x, ViewportUtility.NormalViewPos(new Vector2(0.75f, 0.3f)).y, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.1f, 0.05f)).y), "Double Bus") && !vehicle)
					{
						vehicleIndex = 12;
					}
				// The left column holds settings that apply only to vehicles spawned after they
				// change.
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.02f, 0.5f)).x, ViewportUtility.NormalViewPos(new Vector2(0.02f, 0.5f)).y, ViewportUtility.NormalViewPos(new Vector2(0.15f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.15f, 0.05f)).y), (!automaticShift) ? "Auto Shift : Off" : "Auto Shift : On"))
					{
						automaticShift = !automaticShift;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.02f, 0.6f)).x, ViewportUtility.NormalViewPos(new Vector2(0.02f, 0.6f)).y, ViewportUtility.NormalViewPos(new Vector2(0.15f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.15f, 0.05f)).y), "Boost Type: " + boostType))
					{
						// Wraps after 4: 3 gives 4, and 4 gives 0.
						boostType = boostType >= 4 ? 0 : boostType + 1;
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.02f, 0.7f)).x, ViewportUtility.NormalViewPos(new Vector2(0.02f, 0.7f)).y, ViewportUtility.NormalViewPos(new Vector2(0.15f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.15f, 0.05f)).y), (QualitySettings.GetQualityLevel() != 0) ? "Quality: High" : "Quality: Low"))
					{
						// Switches between levels 0 and 1; any level above 0 is labelled High and
						// goes to 0.
						QualitySettings.SetQualityLevel((QualitySettings.GetQualityLevel() != 0) ? 0 : 1);
					}
				if (GUI.Button(new Rect(ViewportUtility.NormalViewPos(new Vector2(0.02f, 0.8f)).x, ViewportUtility.NormalViewPos(new Vector2(0.02f, 0.8f)).y, ViewportUtility.NormalViewPos(new Vector2(0.15f, 0.04f)).x, ViewportUtility.NormalViewPos(new Vector2(0.15f, 0.05f)).y), (!metricUnits) ? "Units: Imperial" : "Units: Metric"))
					{
						// Writes the static field directly; useMetricUnits is left unchanged.
						metricUnits = !metricUnits;
					}
				if (vehicleIndex != -1)
					{
						// Assigning the prefab makes the !vehicle check fail from the next pass
						// on, so the menu disappears.
						vehicle = vehicles[vehicleIndex];
						// Spawns at spawnPointSet facing spawnRotation, rather than at the START
						// object used by wait().
						newVehicle = (GameObject) Instantiate(vehicle, spawnPointSet, Quaternion.LookRotation(spawnRotation, Vector3.up));
						((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).autoShift = automaticShift;
						((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostType = boostType;
						// These boost floors are the same as in wait().
						if (setBoostPower)
							{
								if (boostType == 2)
									{
										((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate = Mathf.Max(5, ((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate);
										((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostPower = Mathf.Max(0.8f, ((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostPower);
									}
								if (boostType == 3)
									{
										((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate = Mathf.Max(3, ((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate);
									}
								if (boostType == 4)
									{
										((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate = Mathf.Max(3, ((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostBurnRate);
										((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostPower = Mathf.Max(2, ((VehicleParent) newVehicle.GetComponent(typeof(VehicleParent))).boostPower);
									}
							}
						((CameraScript) cam.GetComponent(typeof(CameraScript))).target = newVehicle.transform;
						((CameraScript) cam.GetComponent(typeof(CameraScript))).Start();
						if (hud && !noHud)
							{
								hud.gameObject.SetActive(true);
								((HUDScript) hud.GetComponent(typeof(HUDScript))).target = newVehicle.transform;
								((HUDScript) hud.GetComponent(typeof(HUDScript))).Start();
							}
						// Hides the title that the menu block re-enables on each pass while no
						// vehicle is chosen.
						if (title)
							{
								title.SetActive(false);
							}
					}
			}
	}
}

[Serializable]
public class ViewportUtility : MonoBehaviour
{
	/// <summary>
	/// Converts fractions of the screen to GUI pixels, with the origin at the top left: (0.5, 0.25)
	/// on 1280x720 gives (640, 180).
	/// </summary>
	public static Vector2 NormalViewPos(Vector2 pos)
	{
		return new Vector2(pos.x * Screen.width, pos.y * Screen.height);
	}
}
