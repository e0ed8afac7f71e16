/*
 * Orbits this object around the target: each late update it picks a point five units from the
 * target on a yaw driven by elapsed time, eases toward it at its own current height, and then
 * faces the target.
 */
using UnityEngine;

public class CarCamAround : MonoBehaviour
{
	
	public Transform target;
	private float distance= 5.0f;
	private float heightDamping= 2.0f;
	private float rotationDamping= 3.0f;
	
	
	
	private Vector3 lastPos= Vector3.zero;
	private Vector3 currentVelocity= Vector3.zero;
	private float wantedRotationAngle;
	public float rot;
	
	
	void LateUpdate()
	{
		if(!target)
			return;
		
		var v= target.position - lastPos;
		v /= Time.deltaTime;
		v.y=0;
		lastPos= target.position;
		rot += Time.deltaTime;
		
		// rot counts seconds, so the yaw turns 30 degrees per second starting from -45; after 3 s
		// it is -135.
		wantedRotationAngle = -45 - rot * 30;
		var  currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		
		currentRotationAngle = wantedRotationAngle;
		
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		var pos= target.position;
		
		pos-= currentRotation * Vector3.forward * distance;
		pos.y = currentHeight;
		
		transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * 10f);
		
		var lookAtPt= target.position;
		
		
		
		transform.LookAt(lookAtPt);
		
	}
	
	
	
}
