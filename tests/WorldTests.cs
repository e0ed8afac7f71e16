/*
 * Checks the world scripts one at a time: following and orbiting cameras, the HUD, traffic and its
 * lane checkers, targets, the respawn arrow, water, wheel materials, spinners, text restyling,
 * saving across two runs, objects kept across loads and the viewport helper. Physics is driven by
 * hand: tests move transforms, send trigger and collision messages with SendMessage and seed
 * Random so that spawning repeats.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class WorldTests
{
	[Fact]
	public void J7_the_camera_follows_its_target_and_looks_at_it()
	{
		Fresh();
		Round();
		Transform cam = Camera.main.transform, car = GameObject.Find("Car").transform;
		// The camera keeps its offset from the car: after the car moves 30 along x, one frame
		// later the camera has moved the same and looks straight at it.
		Vector3 offset = cam.position - car.position;
		car.position += new Vector3(30, 0, 0);
		Engine.Frame();
		Near(car.position + offset, cam.position);
		Near((car.position - cam.position).normalized, cam.rotation * Vector3.forward);
	}

	[Fact]
	public void J7_CarCamAround_orbits_its_target_at_30_degrees_a_second()
	{
		Fresh();
		var target = new GameObject("car");
		var cam = new GameObject("cam");
		cam.transform.position = new Vector3(0, 3, -5);
		cam.AddComponent<CarCamAround>().target = target.transform;
		// The camera's bearing around the target at the origin, in degrees from +z toward +x.
		float Bearing() => Mathf.Atan2(cam.transform.position.x, cam.transform.position.z) * Mathf.Rad2Deg;
		Engine.Run(10);
		float before = Bearing();
		Engine.Run(1);
		// The change is wrapped into −180 to 180, so going from 170 to 140 gives (140 − 170 + 540)
		// % 360 − 180 = −30; height 3 is kept and the camera faces the target.
		Assert.Equal(-30, (Bearing() - before + 540) % 360 - 180, 0);
		Assert.Equal(3, cam.transform.position.y, 3);
		Near(-cam.transform.position.normalized, cam.transform.rotation * Vector3.forward);
	}

	[Fact]
	public void J8_the_HUD_shows_the_vehicles_score()
	{
		Fresh();
		Pad pad = Round();
		pad.vehicule.score = 1234;
		Engine.Frame();
		Assert.Equal("1234", Scenes.Shown("HUD"));
	}

	[Fact]
	public void J9_traffic_fills_the_lanes_under_MAP_drives_along_x_and_goes_far_from_the_camera()
	{
		Fresh();
		Random.InitState(3);
		Pad pad = Round();
		auto[] cars = GameObject.Find("MAP").GetComponentsInChildren<auto>();
		Assert.InRange(cars.Length, 10, 20);
		// All traffic is tagged Voiture and faces yaw 270 when its rotation flag is set and 90
		// otherwise; both kinds are present.
		Assert.All(cars, c => Assert.Equal(("Voiture", c.rotation ? 270 : 90), (c.tag, Mathf.RoundToInt(c.transform.eulerAngles.y))));
		Assert.Contains(cars, c => c.rotation);
		Assert.Contains(cars, c => !c.rotation);
		float x = cars[0].transform.position.x;
		Transform car = pad.vehicule.transform;
		car.position += new Vector3(50, 0, 20);
		Engine.Frame();
		// In one frame a car moves 40/60 along x, backward when rotation is set; lane1 then sits
		// at (−100, −5, 0) from the camera.
		Assert.Equal(x + (cars[0].rotation ? -40 : 40) / 60f, cars[0].transform.position.x, 3);
		Vector3 lane = Get<checkAutoIn>("lane1").transform.position - Camera.main.transform.position;
		Near(new Vector3(-100, -5, 0), lane);
		car.position += new Vector3(1000, 0, 0);
		Engine.Frame();
		// Another 1000 along x takes every car far enough away to be destroyed, so each compares
		// false.
		Assert.All(cars, c => Assert.False(c));
	}

	[Fact]
	public void A_lane_checker_blocks_its_lane_while_traffic_is_inside()
	{
		Fresh();
		Scenes.Open("level1");
		infinitemover mover = Get<infinitemover>("traffic");
		checkAutoIn[] lanes = { mover.check, mover.check2, mover.check3, mover.check4, mover.check5, mover.check6, mover.check7, mover.check8 };
		Collider rock = new GameObject("rock").AddComponent<BoxCollider>();
		foreach (checkAutoIn lane in lanes) {
			// Only lane 4 is ready, so every car spawned in 8 s with seed 1 lies within −7 to 6 of
			// that lane's z.
			lane.ready = lane == lanes[4];
		}
		Random.InitState(1);
		Engine.Run(8);
		auto[] cars = GameObject.Find("MAP").GetComponentsInChildren<auto>();
		Assert.NotEmpty(cars);
		Assert.All(cars, c => Assert.InRange(c.transform.position.z - lanes[4].transform.position.z, -7, 6));
		Collider inside = cars[0].GetComponent<BoxCollider>();
		lanes[4].gameObject.SendMessage("OnTriggerEnter", inside);
		// A car entering the trigger blocks the lane, and for the next 2 s the number of cars
		// stays the same.
		Assert.False(lanes[4].ready);
		Engine.Run(2);
		Assert.Equal(cars.Length, GameObject.Find("MAP").GetComponentsInChildren<auto>().Length);
		// Only traffic counts: a rock staying in the trigger marks the lane ready, a car staying
		// blocks it again, the rock leaving changes nothing and the car leaving frees it.
		lanes[4].gameObject.SendMessage("OnTriggerStay", rock);
		Assert.True(lanes[4].ready);
		lanes[4].gameObject.SendMessage("OnTriggerStay", inside);
		Assert.False(lanes[4].ready);
		lanes[4].gameObject.SendMessage("OnTriggerExit", rock);
		Assert.False(lanes[4].ready);
		lanes[4].gameObject.SendMessage("OnTriggerExit", inside);
		Assert.True(lanes[4].ready);
	}

	[Fact]
	public void J10_a_target_hit_scores_150_shows_the_effect_and_goes()
	{
		Fresh();
		Pad pad = Round();
		GameObject target = GameObject.Find("target1"), body = GameObject.Find("Car/body");
		float score = pad.vehicule.score;
		// Touching a lane trigger first shows that only the target adds to the score: 150 for the
		// hit, the target destroyed and a HitEffect copy gone within 1.5 s.
		body.SendMessage("OnTriggerEnter", Get<Collider>("lane1"));
		body.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
		Engine.Frame();
		Assert.Equal(score + 150, pad.vehicule.score);
		Assert.False(target);
		Assert.True(Shows("HitEffect(Clone)"));
		Engine.Run(1.5f);
		Assert.False(Shows("HitEffect(Clone)"));
	}

	[Fact]
	public void J12_the_arrow_makes_Spawn_at_a_Respawn_point_and_turns_toward_it()
	{
		Fresh();
		Random.InitState(5);
		Scenes.Open("level1");
		Engine.Run(5);
		Vector3 spawn = GameObject.Find("Spawn").transform.position;
		Assert.Contains(GameObject.FindGameObjectsWithTag("Respawn"), r => r.transform.position == spawn);
		Transform arrow = GameObject.Find("fleche").transform;
		// After 5 s with seed 5, Spawn stands on one of the Respawn points, and the arrow's
		// forward is the unit vector from Spawn to the arrow.
		Near((arrow.position - spawn).normalized, arrow.rotation * Vector3.forward);
	}

	[Fact]
	public void J13_water_drags_against_the_flow_pushes_along_it_and_lifts_light_vehicles()
	{
		Fresh();
		var water = new GameObject("water").AddComponent<WaterScript>();
		// Each row gives the flow, the boat's density and its velocity before and after one
		// OnTriggerStay; only the density 1 boat gains 0.03924 upward, and a downward flow gives
		// (0, −2, 0).
		foreach (var (flow, density, velocity, after) in new[] {
			(new Vector3(0, 0, 5), 1f, new Vector3(0, 0, -10), new Vector3(0, 0.03924f, 0.04f)),
			(new Vector3(0, 0, 5), 3f, Vector3.zero, new Vector3(0, 0, 10)),
			(new Vector3(0, -1, 0), 1f, Vector3.zero, new Vector3(0, -2, 0)) }) {
			var boat = new GameObject("boat");
			boat.AddComponent<VehicleParent>().density = density;
			boat.AddComponent<Rigidbody>().velocity = velocity;
			water.flow = flow;
			water.gameObject.SendMessage("OnTriggerStay", boat.AddComponent<BoxCollider>());
			Near(after, boat.GetComponent<Rigidbody>().velocity);
		}
	}

	[Fact]
	public void J14_each_wheel_has_its_own_material_and_copies_steer_camber_and_brakes()
	{
		Fresh();
		Round();
		GameObject car = GameObject.Find("Car");
		WheelEnhance tire = car.GetComponentsInChildren<WheelEnhance>()[0];
		// A second instance of the same prefab shows that each wheel gets its own material, which
		// the tire shares with its capsule collider.
		var other = (GameObject)Object.Instantiate(Scenes.vehicles[0], Vector3.zero, Quaternion.identity);
		Assert.Same(car.transform, tire.car);
		Assert.Same(tire.mat, tire.GetComponent<CapsuleCollider>().material);
		Assert.NotSame(tire.mat, other.GetComponentsInChildren<WheelEnhance>()[0].mat);
		Assert.Equal(0.5f, tire.mat.staticFriction2);
		var wheel = tire.transform.parent.GetComponent<CarWheelColScript>();
		(wheel.grip, wheel.wideFric, wheel.camber) = (2, 1.5f, 5);
		wheel.GetComponent<WheelCollider>().steerAngle = 20;
		Input.SetAxis("Brake", 0.5f);
		Engine.Run(0.1f);
		// With grip 2, wideFric 1.5, camber 5 and steer 20, the tire turns to local angles (0, 20,
		// 5) within 0.1 s.
		Near(new Vector3(0, 20, 5), tire.transform.localEulerAngles);
		// Braking at 0.5 with auto shift gives dynamic friction 0 and Minimum; manual shift gives
		// 0.45 and Average, and the e-brake then gives static friction 1.5.
		Assert.Equal((0f, PhysicMaterialCombine.Minimum), (tire.mat.dynamicFriction, tire.mat.frictionCombine));
		car.GetComponent<VehicleParent>().autoShift = false;
		Engine.Run(0.1f);
		Assert.Equal(0.45f, tire.mat.dynamicFriction, 4);
		Assert.Equal(PhysicMaterialCombine.Average, tire.mat.frictionCombine);
		wheel.ebrake = true;
		Input.SetButton("EBrake", true);
		Engine.Run(0.1f);
		Assert.Equal(1.5f, tire.mat.staticFriction, 4);
	}

	[Fact]
	public void J15_Rotate_spins_at_its_speed_from_a_random_phase()
	{
		Fresh();
		Rotate[] spinners = { new GameObject("a").AddComponent<Rotate>(), new GameObject("b").AddComponent<Rotate>() };
		foreach (Rotate spinner in spinners) {
			spinner.speed = new Vector3(0, 90, 0);
		}
		Engine.Frame();
		float start = spinners[0].transform.eulerAngles.y;
		// The two spinners start at different angles, and after 1 s at 90° a second the first has
		// turned 90 more, modulo 360.
		Assert.NotEqual(start, spinners[1].transform.eulerAngles.y);
		Engine.Run(1);
		Assert.Equal((start + 90) % 360, spinners[0].transform.eulerAngles.y, 1);
	}

	[Fact]
	public void J16_textchange_restyles_every_text_inactive_and_prefabs_too()
	{
		Fresh();
		var shown = new GameObject("title").AddComponent<EasyFontTextMesh>();
		var hidden = new GameObject("hidden").AddComponent<EasyFontTextMesh>();
		hidden.gameObject.SetActive(false);
		GameObject prefab = Engine.AddPrefab(null, () => Object.Instantiate(shown.gameObject, Vector3.zero, Quaternion.identity) as GameObject);
		var style = new GameObject("style").AddComponent<textchange>();
		(style.c1, style.drop, style.fon) = (new Color { r = 1 }, new Color { b = 1 }, new Font());
		// The restyle runs on OnDrawGizmos and reaches the active text, the inactive one and the
		// prefab: top colour c1, outline colour drop, width 0.2, updateAlwaysOnEnable and the
		// font.
		style.gameObject.SendMessage("OnDrawGizmos");
		foreach (EasyFontTextMesh text in new[] { shown, hidden, prefab.GetComponent<EasyFontTextMesh>() }) {
			Assert.Equal((style.c1, style.drop, 0.2f, true), (text.FontColorTop, text.OutlineColor, text.OutLineWidth, text.updateAlwaysOnEnable));
			Assert.Same(style.fon, text.FontType);
		}
	}

	[Fact]
	public void J17_what_a_round_saved_is_there_at_the_next_start()
	{
		// A new temp folder gives both runs the same working directory, where the stub keeps
		// PlayerPrefs.txt.
		string folder = Directory.CreateTempSubdirectory().FullName;
		string Start()
		{
			var start = new ProcessStartInfo("dotnet", typeof(Scenes).Assembly.Location) {
				WorkingDirectory = folder, RedirectStandardOutput = true, RedirectStandardError = true };
			using Process run = Process.Start(start);
			// Standard error is drained asynchronously so the child cannot block on a full error
			// pipe while standard output is read to its end.
			run.BeginErrorReadLine();
			string shown = run.StandardOutput.ReadToEnd();
			run.WaitForExit();
			return shown;
		}
		string first = Start(), second = Start();
		Assert.Contains("Car select: money 0$", first);
		Assert.Contains("money 6150$ (saved)", first);
		// The first run starts at 0$ and saves 6150$; the second reads that and saves 12300$, 6150
		// more.
		Assert.Contains("Car select: money 6150$", second);
		Assert.Contains("money 12300$ (saved)", second);
	}

	[Fact]
	public void J17_a_dontdestroy_object_outlives_level_loads()
	{
		Fresh();
		Scenes.Open("CarSelect");
		var kept = new GameObject("music");
		kept.AddComponent<dontdestroy>();
		GameObject menu = GameObject.Find("Camera");
		Scenes.Open("LevelSelect");
		Scenes.Open("level1");
		// The object with dontdestroy survives two level loads, while the CarSelect Camera is
		// destroyed.
		Assert.True(kept);
		Assert.False(menu);
	}

	[Fact]
	public void J18_NormalViewPos_turns_screen_fractions_into_pixels()
	{
		Vector2 pixels = ViewportUtility.NormalViewPos(new Vector2(0.35f, 0.3f));
		// The pixels equal the fractions times the stub's fixed screen: 0.35 × 1280 = 448 and 0.3
		// × 720 = 216.
		Assert.Equal(448, pixels.x, 3);
		Assert.Equal(216, pixels.y, 3);
	}
}
