using UnityEngine;

/// <summary>
/// This script makes it possible to display a different camera. Attach it to a child
/// of the background, then assign a Transform to it. The script will adjust the camera
/// to be constrained to the transform's bounds.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera from which to draw the scene.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Top-left on-screen corner.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Bottom-right on-screen corner.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Size of the orthographic viewing camera when the 'source' of the displayed scene is the same as the full screen size.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Falls back to the main camera so the corner markers can still be projected when no source
	/// camera is assigned.
	/// </summary>
	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// Only the top-left marker's active state decides visibility; when it is hidden the
		// viewport camera is switched off.
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				var tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				var br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Normalizes screen pixels to 0..1 viewport space, taking y from the bottom-right
				// marker because screen y grows upward. On a 1000x500 screen with tl (100,400) and
				// br (600,100), this gives (0.1, 0.2, 0.5, 0.6).
				var r = new Rect(
					tl.x / Screen.width,
					br.y / Screen.height,
					(br.x - tl.x) / Screen.width,
					(tl.y - br.y) / Screen.height);

				// Scaling by the height fraction keeps world scale equal to the full screen. With
				// fullSize 1 and height 0.6, the size is 0.6.
				var pixelHeight = fullSize * r.height;

				if (r != mCam.rect) mCam.rect = r;
				if (mCam.orthographicSize != pixelHeight) mCam.orthographicSize = pixelHeight;
				mCam.enabled = true;
			}
			else mCam.enabled = false;
		}
	}
}
