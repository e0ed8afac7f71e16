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
		tween.to = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), Convert.ToSingle(args["z"]));
		tween.delay = Convert.ToSingle(args["delay"]);
		tween.time = Convert.ToSingle(args["time"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= delay) {
			float done = (elapsed - delay) / time;
			transform.position = Vector3.Lerp(from, to, done);
			if (done >= 1) {
				Destroy(this);
			}
		}
	}
}
