// Stand-in for the asset-store touch plug-in's on-screen button EasyButton. The host holds it down
// (held); each Update raises On_ButtonDown once, On_ButtonPress while held and On_ButtonUp on
// release, with the button's object name.
using UnityEngine;

public class EasyButton : MonoBehaviour
{
	public delegate void ButtonHandler(string buttonName);

	public static event ButtonHandler On_ButtonDown;
	public static event ButtonHandler On_ButtonPress;
	public static event ButtonHandler On_ButtonUp;

	public bool held;
	bool down;

	void Update()
	{
		if (held && !down) {
			down = true;
			On_ButtonDown?.Invoke(name);
		}
		if (held) {
			On_ButtonPress?.Invoke(name);
		}
		else if (down) {
			down = false;
			On_ButtonUp?.Invoke(name);
		}
	}
}
