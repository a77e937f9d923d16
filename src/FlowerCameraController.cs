using UnityEngine;

public class FlowerCameraController : MonoBehaviour {

	private bool isCameraFeature;
	private Vector3 camTargetPos;
	private Quaternion camTargetRot;
	private float camStartTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		CameraMove ();
	}

	public void SetCameraFeature (bool isFeature, Vector3 pos, Quaternion rot, float startTime)
	{
		isCameraFeature = isFeature;
		camTargetPos = pos;
		camTargetRot = rot;
		camStartTime = startTime;
	}

	private void CameraMove ()
	{
		if (isCameraFeature) {
			// The lerp factor grows by 0.3 per second from camStartTime, so after about 3.3
			// seconds it reaches 1 and the camera sits on camTargetPos, turned to camTargetRot.
			transform.position = Vector3.Lerp (transform.position, camTargetPos, (Time.time - camStartTime) * 0.3f);
			transform.rotation = Quaternion.Lerp (transform.rotation, camTargetRot, (Time.time - camStartTime) * 0.3f);
		}
	}
}
