/*
 * While gizmos are drawn, pushes the inspector's colours, font and a fixed 0.2 outline width onto
 * every EasyFontTextMesh found among all loaded GameObjects.
 */
using UnityEngine;

public class textchange : MonoBehaviour {
	
	public bool ok = true;
	
	public Color c1, c2;
	public Color shad1, drop;
	public Font fon;
	public float dist; 
	public Vector3 vect;
	
	void OnDrawGizmos ()
	{
		// FindObjectsOfTypeAll also returns inactive objects and assets, not only active ones in
		// open scenes.
		GameObject[] gos = UnityEngine.Object.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[];
		
		foreach (GameObject go in gos)
		{
			if (go.GetComponent (typeof(EasyFontTextMesh)) != null)
			{
				
				EasyFontTextMesh textMesh = go.GetComponent (typeof(EasyFontTextMesh)) as EasyFontTextMesh;
				
				textMesh.FontColorTop = c1;
				textMesh.FontColorBottom = c2;
				textMesh.ShadowColor = shad1;
				textMesh.OutlineColor = drop;
				
				Debug.Log ("ok o go");
				
				textMesh.FontType = fon;
				
				textMesh.OutLineWidth = 0.2f;
				
				textMesh.updateAlwaysOnEnable = true;
				
				
			}
		}
	}
			
}
