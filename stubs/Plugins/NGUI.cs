// Stand-in for the NGUI plug-in: UIEventListener, UISprite, UIAtlas and UICamera. The host
// delivers a click (Host.Click) only while the object's collider is enabled.
using System;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public Action<GameObject> onClick;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UIAtlas : MonoBehaviour { }

public class UICamera : MonoBehaviour
{
	/// <summary>The widget under the touch, while the host delivers a click on it.</summary>
	public static GameObject hoveredObject;

	public static Camera mainCamera
	{
		get
		{
			UICamera ui = (UICamera)FindObjectOfType(typeof(UICamera));
			return ui == null ? null : ui.camera;
		}
	}
}
