using UnityEngine;

///<summary>
///VehicleParent: the root of a vehicle, with its settings, its score in the round and whether it has
///crashed into traffic.
///</summary>
[System.Serializable]
public class VehicleParent : MonoBehaviour
{
	public bool autoShift = true;
	public int boostType = 0;
	public float boostBurnRate = 1;
	public float boostPower = 1;
	// Below 2 the vehicle floats in water.
	public float density = 1;
	public float score = 0;
	public bool crashing = false;

	public virtual void OnCollisionEnter(Collision collision)
	{
		// Traffic cars are tagged "Voiture"; Pad ends the round once crashing is set.
		if (collision.gameObject.tag == "Voiture") {
			crashing = true;
		}
	}
}
