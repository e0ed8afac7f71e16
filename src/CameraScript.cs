using UnityEngine;

///<summary>
///CameraScript: follows its target at the offset it had when Start ran, looking at it.
///</summary>
[System.Serializable]
public class CameraScript : MonoBehaviour
{
	public Transform target;
	private Vector3 offset;

	// ControlScript calls Start again once it has set target.
	public virtual void Start()
	{
		if (target) {
			offset = transform.position - target.position;
		}
	}

	public virtual void LateUpdate()
	{
		if (target) {
			transform.position = target.position + offset;
			transform.LookAt(target);
		}
	}
}
