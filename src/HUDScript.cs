using UnityEngine;

///<summary>
///HUDScript: shows the score of its target's vehicle in the HUD's text.
///</summary>
[System.Serializable]
public class HUDScript : MonoBehaviour
{
	public Transform target;
	private VehicleParent vehicule;

	// ControlScript calls Start again once it has set target.
	public virtual void Start()
	{
		if (target) {
			vehicule = (VehicleParent)target.GetComponent(typeof(VehicleParent));
		}
	}

	public virtual void Update()
	{
		if (vehicule) {
			((EasyFontTextMesh)GetComponent(typeof(EasyFontTextMesh))).Text = string.Empty + vehicule.score;
		}
	}
}
