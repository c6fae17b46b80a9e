/*
 * Each late frame, projects two marker transforms through a source camera and fits this camera's
 * viewport and orthographic size to the screen rectangle they span.
 */
using UnityEngine;

/// <summary>
/// Viewport camera works with a screen space UI manager in scaling mode: fractional.
/// This script causes its camera's viewport rect to match the virtual coordinates of
/// the transform provided. In example: if the provided top-left is at (150, 50), that's
/// where the top-left of the camera's viewport will be.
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

    void Start () 
    {
        mCam = camera;
        // With no source camera assigned, the main camera is used.
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate ()
    {
        if (topLeft != null && bottomRight != null)
        {
			Vector3 topLeftVector = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 bottomRightVector = sourceCamera.WorldToScreenPoint(bottomRight.position);
            // Screen y grows upward, so the bottom-right marker gives the bottom edge; on a
            // 1000x500 screen with corners at (100,400) and (600,100) the rect is x 0.1, y 0.2,
            // width 0.5, height 0.6.
            Rect vp = new Rect(topLeftVector.x / Screen.width, bottomRightVector.y / Screen.height, (bottomRightVector.x - topLeftVector.x) / Screen.width, (topLeftVector.y - bottomRightVector.y) / Screen.height);
            // Scaling the size by viewport height keeps world units per pixel fixed; with fullSize
            // 1 and height 0.6 the size is 0.6.
            float s = fullSize * vp.height;
            if (vp != mCam.rect) mCam.rect = vp;
            if (mCam.orthographicSize != s) mCam.orthographicSize = s;
        }
    }
}
