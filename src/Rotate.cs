/*
 * Spins the object by speed per second, starting from a random offset.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	
	public Vector3 speed;
	
	void Start () 
	{
		transform.Rotate( speed * Random.Range( 0f , 1f)) ;
		
	}
	
	void Update ()
	{
		transform.Rotate( speed * Time.deltaTime) ;
		
	}
}
