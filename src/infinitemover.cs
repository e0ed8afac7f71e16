/*
 * Spawns traffic around a moving follower: a repeating timer, four times a second, may place a
 * random prefab from automo at one of eight checkAutoIn markers, while LateUpdate keeps this
 * object at the Bike's x, and also its z when moveonz is set. A spawn happens only while readyall
 * is true and the chosen marker reports ready. Each spawned car gets one of two headings, is
 * parented under the object named MAP and is tagged Voiture. The MAP lookup in Start supplies that
 * parent for every spawn.
 */
using UnityEngine;

public class infinitemover : MonoBehaviour 
{
    /// <summary>
    /// Object whose x, and z when moveonz is true, this object copies each late update; while it is
    /// null this object stays put.
    /// </summary>
    public GameObject Bike;
	/// <summary>
	/// Prefabs to spawn, one picked uniformly per spawn; the array must hold at least one entry for
	/// the index to be valid.
	/// </summary>
	public GameObject[] automo;
	
	/// <summary>
	/// Overwritten in Start by the scene object named MAP, so an inspector value is not kept.
	/// </summary>
	public GameObject map;
	/// <summary>
	/// Spawn markers for lanes 1 to 8: each supplies the spawn x and base z, and its ready flag
	/// gates that lane.
	/// </summary>
	public checkAutoIn check;
	public checkAutoIn check2;
	public checkAutoIn check3;
	public checkAutoIn check4;
	private BoxCollider box;
	public checkAutoIn check5;
	public checkAutoIn check6;
	public checkAutoIn check7;
	public checkAutoIn check8;
	
	/// <summary>
	/// Master switch: while false the timer still fires but spawns nothing.
	/// </summary>
	public bool readyall = true;
	/// <summary>
	/// When false only x follows the Bike and z is left where it is.
	/// </summary>
	public bool moveonz = true;
    
    void Start () 
	{
		map = GameObject.Find ("MAP");
		// Calls time after 0.25 s and then every 0.25 s.
		InvokeRepeating("time", 0.25f, 0.25f);
    }
	
	void time()
	{
		if(readyall == true)
		{
			// Integer Random.Range excludes its max, so choix runs 0 to 8; 0 matches no branch, so
			// about one attempt in nine spawns nothing and each lane gets about one in nine.
			int choix = Random.Range (0,9);
			
			GameObject placeHolder = null;
			
			
			if(choix == 1)
			{
				if(check.ready == true)
				{
					// Created at the origin; x and z are replaced below while y stays 0.
					placeHolder = Instantiate(automo[Random.Range(0,automo.Length)], Vector3.zero, Quaternion.identity) as GameObject;
					
					float x = check.transform.gameObject.transform.position.x;
					
					Vector3 pos = placeHolder.transform.position;
					
					pos.x = x;
					
					placeHolder.transform.position = pos;
					
					// Integer Random.Range gives an offset from -7 to 6, so a marker at z 100
					// yields a car at z 93 to 106 in whole-unit steps.
					float z = check.transform.gameObject.transform.position.z + Random.Range (-7,7);
					
					Vector3 posZ = placeHolder.transform.position;
					
					posZ.z = z;
					
					placeHolder.transform.position = posZ;
					
					// Lanes 1, 2, 5 and 6 use yaw 90; lanes 3, 4, 7 and 8 use yaw 270, the
					// opposite heading.
					Vector3 rot = new Vector3(-90, 90, 0);
					
					// Quaternion is a struct, so the Euler angles are set on a copy that is then
					// written back.
					Quaternion rotate = placeHolder.transform.rotation;
					rotate.eulerAngles = rot;
					placeHolder.transform.rotation = rotate;
					
					// Assigning parent keeps the world position just set, so the car sits under
					// MAP without moving.
					placeHolder.transform.parent = map.transform;
					
					// Voiture must exist in the project's tag list, or the assignment throws.
					placeHolder.tag = "Voiture";
				}
			}
			else if(choix == 2)
			{
				// Same steps as lane 1, with check2 as the marker.
				if(check2.ready == true)
				{
					placeHolder = Instantiate(automo[Random.Range(0,automo.Length)], Vector3.zero, Quaternion.identity) as GameObject;
						
					float x = check2.transform.gameObject.transform.position.x;
						
					Vector3 pos = placeHolder.transform.position;
					
					pos.x = x;
						
					placeHolder.transform.position = pos;
						
					float z = check2.transform.gameObject.transform.position.z + Random.Range (-7,7) ;
						
					Vector3 posZ = placeHolder.transform.position;
						
					posZ.z = z;
						
					placeHolder.transform.position = posZ;
					
					Vector3 rot = new Vector3(-90, 90, 0);
						
					Quaternion rotate = placeHolder.transform.rotation;
					rotate.eulerAngles = rot;
					placeHolder.transform.rotation = rotate;
						
					placeHolder.transform.parent = map.transform;
					
					placeHolder.tag = "Voiture";
				}
			}
			else if(choix == 3)
			{
				// Lanes 3 and 4, like 7 and 8, face yaw 270 and also set the rotation flag on the
				// auto component.
				if(check3.ready == true)
				{
					placeHolder = Instantiate(automo[Random.Range(0,automo.Length)], Vector3.zero, Quaternion.identity) as GameObject;
						
					float x = check3.transform.gameObject.transform.position.x;
						
					Vector3 pos = placeHolder.transform.position;
					
					pos.x = x;
						
					placeHolder.transform.position = pos;
						
					float z = check3.transform.gameObject.transform.position.z + Random.Range (-7,7) ;
						
					Vector3 posZ = placeHolder.transform.position;
						
					posZ.z = z;
						
					placeHolder.transform.position = posZ;
					
					Vector3 rot = new Vector3(-90, 270, 0);
						
					Quaternion rotate = placeHolder.transform.rotation;
					rotate.eulerAngles = rot;
					placeHolder.transform.rotation = rotate;
					
					// The prefab needs an auto component here, since GetComponent returns null
					// otherwise; lanes with yaw 90 leave this flag untouched.
					placeHolder.GetComponent<auto>().rotation = true;
						
					placeHolder.transform.parent = map.transform;
					
					placeHolder.tag = "Voiture";
				}
			}
			else if(choix == 4)
			{
				if(check4.ready == true)
				{
					placeHolder = Instantiate(automo[Random.Range(0,automo.Length)], Vector3.zero, Quaternion.identity) as GameObject;
						
					float x = check4.transform.gameObject.transform.position.x;
						
					Vector3 pos = placeHolder.transform.position;
					
					pos.x = x;
						
					placeHolder.transform.position = pos;
						
					float z = check4.transform.gameObject.transform.position.z + Random.Range (-7,7) ;
						
					Vector3 posZ = placeHolder.transform.position;
						
					posZ.z = z;
						
					placeHolder.transform.position = posZ;
					
					Vector3 rot = new Vector3(-90, 270, 0);
						
					Quaternion rotate = placeHolder.transform.rotation;
					rotate.eulerAngles = rot;
					placeHolder.transform.rotation = rotate;
					
						placeHolder.GetComponent<auto>().rotation = true;
						
					placeHolder.transform.parent = map.transform;
					
					placeHolder.tag = "Voiture";
				}
			}
			else if(choix == 5)
			{
				// Lanes 5 to 8 repeat the steps of lanes 1 to 4 with markers check5 to check8.
				if(check5.ready == true)
				{
					placeHolder = Instantiate(automo[Random.Range(0,automo.Length)], Vector3.zero, Quaternion.identity) as GameObject;
					
					float x = check5.transform.gameObject.transform.position.x;
					
					Vector3 pos = placeHolder.transform.position;
					
					pos.x = x;
					
					placeHolder.transform.position = pos;
					
					float z = check5.transform.gameObject.transform.position.z + Random.Range (-7,7);
					
					Vector3 posZ = placeHolder.transform.position;
					
					posZ.z = z;
					
					placeHolder.transform.position = posZ;
					
					Vector3 rot = new Vector3(-90, 90, 0);
					
					Quaternion rotate = placeHolder.transform.rotation;
					rotate.eulerAngles = rot;
					placeHolder.transform.rotation = rotate;
					
					placeHolder.transform.parent = map.transform;
					
					placeHolder.tag = "Voiture";
				}
			}
			else if(choix == 6)
			{
				if(check6.ready == true)
				{
					placeHolder = Instantiate(automo[Random.Range(0,automo.Length)], Vector3.zero, Quaternion.identity) as GameObject;
					
					float x = check6.transform.gameObject.transform.position.x;
					
					Vector3 pos = placeHolder.transform.position;
					
					pos.x = x;
					
					placeHolder.transform.position = pos;
					
					float z = check6.transform.gameObject.transform.position.z + Random.Range (-7,7);
					
					Vector3 posZ = placeHolder.transform.position;
					
					posZ.z = z;
					
					placeHolder.transform.position = posZ;
					
					Vector3 rot = new Vector3(-90, 90, 0);
					
					Quaternion rotate = placeHolder.transform.rotation;
					rotate.eulerAngles = rot;
					placeHolder.transform.rotation = rotate;
					
					placeHolder.transform.parent = map.transform;
					
					placeHolder.tag = "Voiture";
				}
			}
			else if(choix == 7)
			{
				if(check7.ready == true)
				{
					placeHolder = Instantiate(automo[Random.Range(0,automo.Length)], Vector3.zero, Quaternion.identity) as GameObject;
					
					float x = check7.transform.gameObject.transform.position.x;
					
					Vector3 pos = placeHolder.transform.position;
					
					pos.x = x;
					
					placeHolder.transform.position = pos;
					
					float z = check7.transform.gameObject.transform.position.z + Random.Range (-7,7);
					
					Vector3 posZ = placeHolder.transform.position;
					
					posZ.z = z;
					
					placeHolder.transform.position = posZ;
					
					Vector3 rot = new Vector3(-90, 270, 0);
					
					Quaternion rotate = placeHolder.transform.rotation;
					rotate.eulerAngles = rot;
					placeHolder.transform.rotation = rotate;
					
					placeHolder.GetComponent<auto>().rotation = true;
					
					placeHolder.transform.parent = map.transform;
					
					placeHolder.tag = "Voiture";
				}
			}
			else if(choix == 8)
			{
				if(check8.ready == true)
				{
					placeHolder = Instantiate(automo[Random.Range(0,automo.Length)], Vector3.zero, Quaternion.identity) as GameObject;
					
					float x = check8.transform.gameObject.transform.position.x;
					
					Vector3 pos = placeHolder.transform.position;
					
					pos.x = x;
					
					placeHolder.transform.position = pos;
					
					float z = check8.transform.gameObject.transform.position.z + Random.Range (-7,7);
					
					Vector3 posZ = placeHolder.transform.position;
					
					posZ.z = z;
					
					placeHolder.transform.position = posZ;
					
					Vector3 rot = new Vector3(-90, 270, 0);
					
					Quaternion rotate = placeHolder.transform.rotation;
					rotate.eulerAngles = rot;
					placeHolder.transform.rotation = rotate;
					
						placeHolder.GetComponent<auto>().rotation = true;
					
					placeHolder.transform.parent = map.transform;
					
					placeHolder.tag = "Voiture";
				}
			}
		}
	}
	
	
	/// <summary>
	/// LateUpdate runs after every Update of the frame, so any movement the Bike made in Update is
	/// already in its position when copied here.
	/// </summary>
	void LateUpdate () 
	{
		if(Bike != null)
		{
			// x is always copied while the Bike exists; y is never changed.
			float x = Bike.transform.position.x;
			
			Vector3 posX = this.transform.position;
					
			posX.x = x;
					
			this.transform.position = posX;
			
			if(moveonz == true)
			{
				float z = Bike.transform.position.z;
						
				Vector3 pos = this.transform.position;
						
				pos.z = z;
						
				this.transform.position = pos;
			}
		}
			
	}
	
}
