using UnityEngine;

/// <summary>
/// Attaching this script to a camera and assigning a target will force the camera to lock on to the target,
/// setting its viewport rect to be under the constraining transforms.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// The rect is in 0..1 viewport units. Screen y grows upward, so bottomRight's y is the
			// rect's bottom.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// Orthographic size follows the viewport height so content keeps its scale. For
			// example, fullSize 1 at half the screen height gives 0.5.
			float os = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != os) mCam.orthographicSize = os;
		}
	}
}
