using UnityEngine;

public class textchange : MonoBehaviour {
	
	public bool ok = true;
	
	public Color c1, c2;
	public Color shad1, drop;
	public Font fon;
	public float dist; 
	public Vector3 vect;
	
	/// <summary>
	/// Runs on every Gizmos redraw in the editor, so all text meshes keep being reset to these
	/// values.
	/// </summary>
	void OnDrawGizmos ()
	{
		int compteur = 1;
		GameObject[] gos = null;
		
		// FindObjectsOfTypeAll also returns inactive objects and assets such as prefabs, so they
		// are restyled too.
		gos = UnityEngine.Object.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[];
		
		foreach (GameObject go in gos)
		{
			if (go.GetComponent (typeof(EasyFontTextMesh)) != null)
			{
				
				EasyFontTextMesh testeur2 = go.GetComponent (typeof(EasyFontTextMesh)) as EasyFontTextMesh;
				
				testeur2.FontColorTop = c1;
				testeur2.FontColorBottom = c2;
				testeur2.ShadowColor = shad1;
				testeur2.OutlineColor = drop;
				
				Debug.Log ("ok o go");
				
				testeur2.FontType = fon;
				
				// The outline width is always 0.2, no matter what dist holds.
				testeur2.OutLineWidth = 0.2f;
				
				testeur2.updateAlwaysOnEnable = true;
				
				
			}
		}
	}
			
}
