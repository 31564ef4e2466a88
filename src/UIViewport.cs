using UnityEngine;

/// <summary>
/// Attaching this script to a camera allows you to specify its viewport on the screen by anchoring it to transforms.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera that will serve as a source for the viewport.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Transform that will determine the viewport's top-left corner.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Transform that will determine the viewport's bottom-right corner.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Orthographic size that corresponds to a viewport covering the full screen height.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();

		if (sourceCamera == null)
			sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				// Only topLeft's active state is checked, so hiding that anchor turns the camera
				// off.
				Vector3 topLeftScreen = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 bottomRightScreen = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen coordinates start at the bottom-left, so the bottom-right anchor gives
				// the rect's y. On a 1000x500 screen, corners at (100,400) and (600,100) give
				// (0.1, 0.2, 0.5, 0.6).
				Rect rect = new Rect(
					topLeftScreen.x / Screen.width,
					bottomRightScreen.y / Screen.height,
					(bottomRightScreen.x - topLeftScreen.x) / Screen.width,
					(topLeftScreen.y - bottomRightScreen.y) / Screen.height);

				// The orthographic size shrinks with the viewport's share of screen height. With
				// fullSize 1 and height 0.6, the size is 0.6.
				float size = fullSize * rect.height;

				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
