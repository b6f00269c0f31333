/*
 * Fits this camera each frame to the screen area between two world-space corner markers as the
 * source camera sees them.
 */
using UnityEngine;

/// <summary>
/// Viewport-based camera uses orthographic camera zoom to adapt, keeping the same point visible.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	Camera mCam;

	void Start()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Dividing by the screen size gives a 0 to 1 viewport rect with its origin at the
			// bottom left, so y comes from the bottom-right marker.
			Rect rect = new Rect(	tl.x / Screen.width,
									br.y / Screen.height,
									(br.x - tl.x) / Screen.width,
									(tl.y - br.y) / Screen.height );

			// A rect half the screen tall gives half of fullSize.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
