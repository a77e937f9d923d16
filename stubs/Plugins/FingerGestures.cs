// Stand-in for the FingerGestures plug-in: the gestures object, its TapRecognizer and its
// ScreenRaycaster. The host delivers a tap (Host.Tap); while the raycaster is disabled a tap
// selects nothing.
using System;
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public static FingerGestures Instance { get { return (FingerGestures)FindObjectOfType(typeof(FingerGestures)); } }
}

public class Gesture
{
	public GameObject Selection;
}

public class TapRecognizer : MonoBehaviour
{
	public event Action<Gesture> OnGesture;
	internal void Raise(Gesture gesture) { if (OnGesture != null) { OnGesture(gesture); } }
}

public class ScreenRaycaster : MonoBehaviour { }
