// Stand-in for 2D Toolkit's sprite and button (tk2dSprite, tk2dButton), which can't be had here:
// only the members the game's scripts use. Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public int SortingOrder;
	public Color color = new Color(1, 1, 1, 1);
}

/// <summary>
/// Sends the message named by TouchDown when pressed and by TouchUp when released to targetObject,
/// the object a scene aims the button at. A button that is not enabled does nothing.
/// </summary>
public class tk2dButton : MonoBehaviour {
	public string TouchDown;
	public string TouchUp;
	public GameObject targetObject;

	public void Press() {
		if (enabled && TouchDown != null) targetObject.SendMessage(TouchDown);
	}

	public void Release() {
		if (enabled && TouchUp != null) targetObject.SendMessage(TouchUp);
	}
}
