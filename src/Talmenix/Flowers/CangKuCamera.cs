/*
 * Zooms the camera onto a tapped flower and back again, driven by events from
 * CangKuInputController and CangKuUI. A tap starts a coroutine that smooth-damps position, x angle
 * and field of view toward a point in front of the flower. Leaving the zoom damps these back to
 * the saved values. Gesture raycasting is off during each move. Its own events report the move (0
 * going in, 1 coming back).
 */
using UnityEngine;
using System.Collections;

namespace Talmenix.Flowers
{
	public class CangKuCamera : MonoBehaviour
	{
		/// <summary>
		/// SmoothDamp velocities shared by both coroutines, so each move starts with whatever
		/// velocity the previous one left.
		/// </summary>
		private Vector3 currentVelocityVec3 = Vector3.zero;
		private float currentVelocity = 0.0f;
		private float fovVelocity = 0.0f;

		private Vector3 camOriginalPos;
		private Vector3 camOriginalRot;
		private float fovOriginal;
		private bool isZoomedIn;

		public delegate void CameraDelegate (int type);

		public event CameraDelegate CameraMovingEvent, CameraArriveTargetEvent, ShowOrHideFlowerCountEvent;

		private static CangKuCamera _instance;

		/// <summary>
		/// Finds the scene's CangKuCamera and caches it, repeating the search while none is found.
		/// </summary>
		public static CangKuCamera Instance {
			get {
				if (_instance == null) {
					_instance = FindObjectOfType (typeof(CangKuCamera)) as CangKuCamera;
				}

				return _instance;
			}
		}

		void Start ()
		{
			// Both singletons must already exist when this object starts.
			CangKuInputController.Instance.TapFlowerEvent += CameraMoveEventHandler;
			CangKuUI.Instance.ExistFangDaJingEvent += CameraMoveBackEventHandler;
		}

		/// <summary>
		/// Saved so CameraMoveBack can restore them; only a tap from the overview saves them, so a
		/// tap while zoomed in keeps the overview's pose.
		/// </summary>
		void CameraMoveEventHandler (GameObject go)
		{
			if (!isZoomedIn) {
				camOriginalPos = this.transform.position;
				camOriginalRot = this.transform.localEulerAngles;
				fovOriginal = this.camera.fieldOfView;
			}
			isZoomedIn = true;
			// These events are raised without a null check, so each needs a subscriber before the
			// first tap.
			CameraMovingEvent (0);

			ShowOrHideFlowerCountEvent (0);
			CangKuUI.Instance.TextCamera.SetActive (false);
			CangKuUI.Instance.EnergyCamera.SetActive (false);
			StartCoroutine (CameraMove (go));
		}

		IEnumerator CameraMove (GameObject go)
		{
			// The target sits 0.425 units along the flower's forward axis and 0.082 units above
			// its position.
			Vector3 targetTransPos = go.transform.position + go.transform.forward * 0.425f + new Vector3 (0, 0.082f, 0);
			Vector3 mainCamPosTmp = this.transform.position;
			Vector3 mainCamRotTmp = this.transform.localEulerAngles;
			float cameraFOV = this.camera.fieldOfView;

			// Taps are not raycast while the camera moves and are raised again only on arrival.
			CangKuInputController.Instance.FingerGesture.GetComponent<ScreenRaycaster> ().enabled = false;

			while (Vector3.Distance(mainCamPosTmp, targetTransPos) > 0.01f) { 
				mainCamPosTmp = Vector3.SmoothDamp (mainCamPosTmp, targetTransPos, ref currentVelocityVec3, .3f);
				// Only the x angle is damped, to 0, so the camera ends level while y and z stay
				// unchanged.
				mainCamRotTmp.x = Mathf.SmoothDamp (mainCamRotTmp.x, 0, ref currentVelocity, .3f);
				cameraFOV = Mathf.SmoothDamp(cameraFOV, 39, ref fovVelocity, .3f);
				this.transform.position = mainCamPosTmp;
				this.transform.localEulerAngles = mainCamRotTmp;
				this.camera.fieldOfView = cameraFOV;
				yield return null;
			}

			CameraArriveTargetEvent (0);

			CangKuUI.Instance.ShowFlowerSummary (go);

			CangKuInputController.Instance.FingerGesture.GetComponent<ScreenRaycaster> ().enabled = true;
		}

		void CameraMoveBackEventHandler ()
		{
			isZoomedIn = false;
			ShowOrHideFlowerCountEvent (1);
			CangKuUI.Instance.TextCamera.SetActive (true);
			CangKuUI.Instance.EnergyCamera.SetActive (true);
			
			StartCoroutine (CameraMoveBack ());
		}

		IEnumerator CameraMoveBack ()
		{
			Vector3 mainCamPosTmp = this.transform.position;
			Vector3 mainCamRotTmp = this.transform.localEulerAngles;
			float cameraFOV = this.camera.fieldOfView;

			CangKuInputController.Instance.FingerGesture.GetComponent<ScreenRaycaster> ().enabled = false;

			// This loop tests the transform's position, which equals mainCamPosTmp once the first
			// frame has run.
			while (Vector3.Distance(this.transform.position, camOriginalPos) > 0.01f) {
				mainCamPosTmp = Vector3.SmoothDamp (mainCamPosTmp, camOriginalPos, ref currentVelocityVec3, .3f);
				mainCamRotTmp.x = Mathf.SmoothDamp (mainCamRotTmp.x, camOriginalRot.x, ref currentVelocity, .3f);
				cameraFOV = Mathf.SmoothDamp (cameraFOV, fovOriginal, ref fovVelocity, .3f);
				this.transform.position = mainCamPosTmp;
				this.transform.localEulerAngles = mainCamRotTmp;
				this.camera.fieldOfView = cameraFOV;
				yield return null;
			}
			
			CangKuInputController.Instance.FingerGesture.GetComponent<ScreenRaycaster> ().enabled = true;

			CameraArriveTargetEvent (1);
		}
	}
}
