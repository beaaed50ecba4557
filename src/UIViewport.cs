using UnityEngine;

/// <summary>
/// Very useful script that lets you parent 2D NGUI widgets to a 3D object such as a TextMesh, a CoI 3D avatar mesh, or an animated character.
/// In order for this to work, you need to have your 2D ortho camera's viewport follow the target object on screen.
/// Simply parent this script to the 2D camera, assign the source 3D camera, the top-left and the bottom-right transform corners,
/// and you're done.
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

	Camera mCam;

	void Start()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 topLeftpos = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 bottomRightPos = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points are pixels with y rising from the bottom, so the bottom-right y is the
			// rect origin. Example on an 800x800 screen: topLeft (100,600), bottomRight (300,200)
			// gives rect (0.125, 0.25, 0.25, 0.5).
			Rect rect = new Rect(
				topLeftpos.x / Screen.width, bottomRightPos.y / Screen.height,
				(bottomRightPos.x - topLeftpos.x) / Screen.width,
				(topLeftpos.y - bottomRightPos.y) / Screen.height);

			// Orthographic size scales with the rect height, so fullSize applies when the rect
			// spans the whole screen height.
			float val = fullSize * rect.height;

			// Each property is set only when it differs, so unchanged values are not reassigned
			// every frame.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != val) mCam.orthographicSize = val;
		}
	}
}
