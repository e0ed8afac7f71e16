// Stand-in for the asset-store touch plug-in's Gesture: what a touch picked and which way a swipe
// went. The plug-in's broadcast is the host's SendMessage("On_TouchStart" / "On_SwipeEnd", gesture).
using UnityEngine;

public class Gesture
{
	public enum SwipeDirection { None, Left, Right }

	public GameObject pickObject;
	public SwipeDirection swipe;
}
