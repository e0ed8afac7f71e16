using System;
using UnityEngine;

/// <summary>
/// The start: does the host's part (scenes, frames, input) and plays one round with scripted input,
/// printing what the game shows. The progress it saves is there at the next run.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Scenes.Open("CarSelect");
		Engine.Frame();
		Console.WriteLine("Car select: money " + Scenes.Shown("money") + ", car " + GameManager.incar + " owned");
		Scenes.Touch("Start");
		Engine.Run(0.5f);
		Console.WriteLine("Loaded " + Application.loadedLevelName + ": buttons 1 to 20, level 1 " + (GameObject.Find("1/Locked") ? "locked" : "open"));
		Scenes.Touch("1");
		Engine.Frame();
		Console.WriteLine("Loaded " + Application.loadedLevelName);

		// The countdown, then steering with the right button.
		for (int i = 0; i < 5; i++) {
			Engine.Run(1);
			Console.WriteLine("  StartInfo: " + Scenes.Shown("StartInfo"));
		}
		var pad = (Pad)GameObject.Find("control").GetComponent(typeof(Pad));
		Scenes.Hold("droite", true);
		Engine.Run(0.5f);
		Console.WriteLine("  holding droite: horizontal " + pad.horizontal);
		Scenes.Hold("droite", false);
		Engine.Frame();
		Console.WriteLine("  released: horizontal " + pad.horizontal);

		// The car is driven into a target; the host delivers the trigger, as physics would.
		GameObject car = GameObject.Find("Car");
		GameObject target = GameObject.Find("target1");
		car.transform.position = target.transform.position;
		GameObject.Find("Car/body").SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
		Engine.Frame();
		Console.WriteLine("  target hit: HUD shows " + Scenes.Shown("HUD") + ", time left " + pad.time);

		while (!pad.Menuend.activeSelf) {
			Engine.Frame();
		}
		Console.WriteLine("Round over: " + Scenes.Shown("BestScore") + ", money " + GameManager.money + "$ (saved)");
	}
}
