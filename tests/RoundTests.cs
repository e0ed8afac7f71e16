/*
 * Plays level1 through the host's helpers and checks the round: countdown, timer and score, paying
 * and keeping the best, pause and restart, button and tilt steering, screen effects, the spawned
 * vehicle, the in-level vehicle menu, boost floors, falling out and crashing into traffic. Every
 * test starts from Fresh, and many use Round to begin with the vehicle spawned and the timer
 * running.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class RoundTests
{
	[Fact]
	public void J4_a_round_counts_down_runs_its_timer_and_ends_keeping_the_best()
	{
		Fresh();
		Scenes.Open("level1");
		Pad pad = Get<Pad>("control");
		foreach (string shown in new[] { "3", "2", "1", "GO" }) {
			// The first step takes 1.05 s so each later whole-second step ends just past a change
			// of the count: 3, 2, 1, then GO.
			Engine.Run(shown == "3" ? 1.05f : 1);
			Assert.Equal(shown, Scenes.Shown("StartInfo"));
		}
		Assert.True(pad.Menucontrol.activeSelf);
		Engine.Run(1);
		// One second into the timer it reads 59 and the score 100, so the full 60 s reaches 6000,
		// which becomes the best, is paid as money and is saved to the preferences file.
		Assert.Equal((59, 100f), (pad.time, pad.vehicule.score));
		Engine.Run(59);
		Assert.Equal(0, pad.time);
		Assert.True(pad.Menuend.activeSelf);
		Assert.False(pad.Menucontrol.activeSelf);
		Assert.Equal("Best6000", Scenes.Shown("BestScore"));
		Assert.Equal((6000, 6000), (GameManager.levelscore[0], GameManager.money));
		Assert.Contains("money=6000", File.ReadAllLines("PlayerPrefs.txt"));
	}

	[Fact]
	public void A_lower_score_keeps_the_best_but_is_still_paid()
	{
		Fresh();
		GameManager.levelscore[0] = 9000;
		Pad pad = Round();
		// A score of 400 against a stored best of 9000 keeps 9000 but still adds 400 to the money,
		// which starts at 0.
		pad.vehicule.score = 400;
		pad.crash();
		Assert.Equal("Best9000", Scenes.Shown("BestScore"));
		Assert.Equal((9000, 400), (GameManager.levelscore[0], GameManager.money));
	}

	[Fact]
	public void Escape_pauses_and_resumes_once_the_round_is_ready()
	{
		Fresh();
		Scenes.Open("level1");
		Engine.Run(2);
		// Escape during the countdown does nothing; once the round runs, it pauses at timeScale 0
		// and the timer holds.
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Engine.Run(3.1f);
		Pad pad = Get<Pad>("control");
		int time = pad.time;
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(pad.Menuend.activeSelf);
		Engine.Run(3);
		Assert.Equal(time, pad.time);
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(pad.Menuend.activeSelf);
		Engine.Run(2);
		Assert.True(pad.time < time);
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		// Pausing again and releasing next restarts the level: 1.05 s later the countdown shows 3
		// at full speed and a car is present.
		Release("next");
		Engine.Run(1.05f);
		Assert.Equal((1f, "3"), (Time.timeScale, Scenes.Shown("StartInfo")));
		Assert.True(Shows("Car"));
	}

	[Fact]
	public void Next_replays_the_level_and_back_asks_for_a_Menu_scene_that_is_not_there()
	{
		Fresh();
		Pad pad = Round();
		pad.crash();
		// Captures Console.Error, where the stub's Debug writes errors, because back asks for a
		// scene named Menu; the old pad still exists since nothing loaded.
		var errors = new StringWriter();
		TextWriter console = Console.Error;
		Console.SetError(errors);
		Release("back");
		Console.SetError(console);
		Assert.Contains("'Menu'", errors.ToString());
		Assert.True(pad);
		Release("next");
		Engine.Frame();
		Assert.False(pad);
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.False(Get<Pad>("control").Menuend.activeSelf);
	}

	/// <summary>
	/// Holds the button for one frame and lets go on the next, so the press and the release each
	/// fall in a frame of their own.
	/// </summary>
	static void Release(string button)
	{
		Scenes.Hold(button, true);
		Engine.Frame();
		Scenes.Hold(button, false);
		Engine.Frame();
	}

	[Fact]
	public void J5_buttons_drive_and_lean_the_spine_and_release_resets()
	{
		Fresh();
		// A full sideways tilt is set before the round, yet horizontal stays 0 under the
		// first-start control type.
		Input.acceleration = new Vector3(1, 0, 0);
		Pad pad = Round();
		Transform spine = pad.spine.transform;
		Assert.Equal(0, pad.horizontal);
		foreach (var (button, vertical, horizontal, x, z) in new[] {
			("haut", 1f, 0f, 0f, 0f), ("bas", -1f, 0f, 0f, 0f), ("gauche", 0f, -1f, -0.025f, 0f), ("droite", 0f, 1f, 0.025f, 0f), ("boost", 1f, 0f, 0.025f, -0.05f) }) {
			Scenes.Hold(button, true);
			Engine.Run(1);
			Assert.Equal((vertical, horizontal, button == "boost"), (pad.vertical, pad.horizontal, pad.boost));
			Near(new Vector3(x, 0, z), spine.localPosition);
			Scenes.Hold(button, false);
			Engine.Frame();
			Assert.Equal((0f, 0f, false), (pad.vertical, pad.horizontal, pad.boost));
		}
	}

	[Fact]
	public void J5_tilt_steers_with_sensor_control_and_hides_the_steering_buttons()
	{
		Fresh();
		GameManager.controltype = 2;
		float tilt = 12.5f * Mathf.Deg2Rad;
		// A roll of 12.5°, given as gravity's share on x and y, reads as half steer; a reading of
		// (1, 0, 0) then reads as full steer.
		Input.acceleration = new Vector3((float)Math.Sin(tilt), -(float)Math.Cos(tilt), 0);
		Pad pad = Round();
		Assert.Equal(0.5f, pad.horizontal, 3);
		Assert.False(Shows("droite") || Shows("gauche"));
		Assert.True(Shows("haut"));
		Input.acceleration = new Vector3(1, 0, 0);
		Engine.Frame();
		Assert.Equal(1, pad.horizontal, 3);
	}

	[Fact]
	public void Quality_turns_the_two_screen_effects_on_or_off()
	{
		foreach (var (quality, on) in new[] { (1, false), (2, true) }) {
			Fresh();
			GameManager.Quality = quality;
			Scenes.Open("level1");
			Pad pad = Get<Pad>("control");
			// Both effects start the opposite way so the assert shows that the frame itself set
			// them from Quality: 1 turns them off, 2 on.
			pad.fx1.enabled = pad.fx2.enabled = !on;
			Engine.Frame();
			Assert.Equal((on, on), (pad.fx1.enabled, pad.fx2.enabled));
		}
	}

	[Fact]
	public void J6_the_chosen_vehicle_spawns_at_START_with_the_settings_and_is_handed_on()
	{
		Fresh();
		GameManager.incar = 2;
		// Changed on the prefab before the level opens, so the spawned copy carries a boost power
		// of 7, while autoShift and boostType come from the level.
		Scenes.vehicles[2].GetComponent<VehicleParent>().boostPower = 7;
		Scenes.Open("level1");
		Engine.Run(0.2f);
		GameObject car = GameObject.Find("Car");
		Near(new Vector3(0, 1, 0), car.transform.position);
		VehicleParent vehicle = car.GetComponent<VehicleParent>();
		Assert.Equal((true, 0, 7f), (vehicle.autoShift, vehicle.boostType, vehicle.boostPower));
		Assert.Same(car.transform, Get<CameraScript>("Camera").target);
		Assert.Same(car.transform, Get<HUDScript>("HUD").target);
		Assert.Equal(("EBrake", "Brake"), (ControlScript.ebrakeButtonStatic, ControlScript.brakeAxisStatic));
	}

	[Fact]
	public void J6_the_menu_picks_a_vehicle_and_toggles_its_settings()
	{
		Fresh();
		Scenes.Open("level1");
		Get<ControlScript>("control").noMenu = false;
		int quality = QualitySettings.GetQualityLevel();
		// Boost type twice, auto shift, quality, units, then the third vehicle.
		foreach (var (x, y) in new[] { (0.02f, 0.6f), (0.02f, 0.6f), (0.02f, 0.5f), (0.02f, 0.7f), (0.02f, 0.8f), (0.35f, 0.5f) }) {
			// Screen fractions times the stub's 1280 by 720 screen, plus 5 pixels: (0.02, 0.6)
			// gives a click at (30.6, 437).
			Input.Click(x * 1280 + 5, y * 720 + 5);
			Engine.Frame();
		}
		Assert.NotEqual(quality, QualitySettings.GetQualityLevel());
		Assert.True(ControlScript.metricUnits);
		VehicleParent picked = Get<VehicleParent>("Vehicle(Clone)");
		Near(new Vector3(0, 7, 0), picked.transform.position);
		Assert.Equal((false, 2, 5f), (picked.autoShift, picked.boostType, picked.boostBurnRate));
		Assert.Same(picked.transform, Get<CameraScript>("Camera").target);
		Engine.Run(0.2f);
		Near(new Vector3(0, 1, 0), GameObject.Find("Car").transform.position);
	}

	[Fact]
	public void Boost_floors_raise_and_never_lower_for_each_boost_type()
	{
		// Each row is clicks on the boost type button and the burn rate and power expected from a
		// prefab of 4 and 1.5: type 2 raises the burn rate to 5, type 4 the power to 2, types 3
		// and 0 keep both.
		foreach (var (clicks, burnRate, power) in new[] { (2, 5f, 1.5f), (3, 4f, 1.5f), (4, 4f, 2f), (5, 4f, 1.5f) }) {
			Fresh();
			VehicleParent prefab = Scenes.vehicles[0].GetComponent<VehicleParent>();
			(prefab.boostBurnRate, prefab.boostPower) = (4, 1.5f);
			Scenes.Open("level1");
			Get<ControlScript>("control").noMenu = false;
			for (int i = 0; i < clicks; i++) {
				Input.Click(0.02f * 1280 + 5, 0.6f * 720 + 5);
				Engine.Frame();
			}
			Engine.Run(0.2f);
			VehicleParent car = Get<VehicleParent>("Car");
			Assert.Equal((clicks % 5, burnRate, power), (car.boostType, car.boostBurnRate, car.boostPower));
		}
	}

	[Fact]
	public void A_fall_below_the_limit_ends_the_round_and_Restart_reloads()
	{
		Fresh();
		Pad pad = Round();
		// Dropping the car to y = −301 ends the round within a second, and the score earned by
		// then, 100, is paid.
		GameObject.Find("Car").transform.position = new Vector3(0, -301, 0);
		Engine.Run(1);
		Assert.True(pad.Menuend.activeSelf);
		Assert.Equal(100, GameManager.money);
		Time.timeScale = 0.5f;
		// Restart reloads the level and puts timeScale back to 1; at half speed the frame's
		// 1000/60 ms counts as 1000/120.
		Input.SetButton("Restart", true);
		Engine.Frame();
		// That frame's game time, in ms, at half speed.
		Assert.Equal(1000 / 120f, ControlScript.delta, 3);
		Assert.False(pad);
		Assert.Equal((1f, "level1"), (Time.timeScale, Application.loadedLevelName));
	}

	[Fact]
	public void J11_hitting_traffic_crashes_the_vehicle_and_ends_the_round()
	{
		Fresh();
		Pad pad = Round();
		GameObject car = GameObject.Find("Car");
		// A collision with START leaves the vehicle alone; one with an object tagged Voiture
		// crashes it and ends the round.
		car.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("START") });
		Engine.Frame();
		Assert.False(pad.vehicule.crashing || pad.Menuend.activeSelf);
		car.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("auto") { tag = "Voiture" } });
		Engine.Run(1);
		Assert.True(pad.vehicule.crashing && pad.Menuend.activeSelf);
		Assert.Equal(100, GameManager.money);
	}
}
