// Stand-in for the asset-store tween plug-in iTween: MoveTo moves an object to x, y, z over "time"
// seconds after "delay", on scaled time, in a straight line.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float delay, time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = new Vector3(Get(args, "x", tween.from.x), Get(args, "y", tween.from.y), Get(args, "z", tween.from.z));
		tween.delay = Get(args, "delay", 0);
		tween.time = Get(args, "time", 1);
	}

	static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= delay) {
			float done = time > 0 ? (elapsed - delay) / time : 1;
			transform.position = Vector3.Lerp(from, to, done);
			if (done >= 1) {
				Destroy(this);
			}
		}
	}
}
