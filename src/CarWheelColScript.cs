using UnityEngine;

///<summary>
///CarWheelColScript: a wheel's grip, sideways friction, camber and whether the handbrake acts on it,
///read by the WheelEnhance below it.
///</summary>
[System.Serializable]
public class CarWheelColScript : MonoBehaviour
{
	public float grip = 1;
	public float wideFric = 1;
	public float camber = 0;
	public bool ebrake = false;

	public virtual void Awake()
	{
		// WheelEnhance.car is not serialized, so each wheel hands over its vehicle's root here.
		foreach (WheelEnhance wheel in GetComponentsInChildren<WheelEnhance>()) {
			wheel.car = transform.root;
		}
	}
}
