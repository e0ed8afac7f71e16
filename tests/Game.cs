using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	// GameManager as a first start leaves it, with no saved progress.
	static readonly Dictionary<FieldInfo, object> firstStart = FirstStart();

	static Dictionary<FieldInfo, object> FirstStart()
	{
		File.Delete("PlayerPrefs.txt");
		return typeof(GameManager).GetFields().ToDictionary(f => f, f => f.GetValue(null));
	}

	// A first start, with the example's scenes registered.
	public static void Fresh()
	{
		foreach (var (field, value) in firstStart) {
			field.SetValue(null, value is int[] values ? values.Clone() : value);
		}
		Scenes.Register();
	}

	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	// A level past its countdown, with the vehicle spawned and the timer running.
	public static Pad Round()
	{
		Scenes.Open("level1");
		Engine.Run(5.1f);
		return Get<Pad>("control");
	}

	public static bool Shows(string name) => GameObject.Find(name) != null;

	public static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
}
