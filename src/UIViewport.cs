/*
 * Each frame, after all updates, this projects two world-space marker transforms through a source
 * camera into screen space and sets the attached camera's normalized viewport rectangle to the box
 * between them. The orthographic size is scaled by that rectangle's height, so content keeps the
 * world-to-pixel scale of a full-screen camera of size fullSize.
 */
using UnityEngine;

/// <summary>
/// This script, when attached to a camera, will make it so the rectangle of the viewport will exactly match the two
/// specified transforms in world space.
/// </summary>
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour {
    /// <summary>
    /// Camera whose viewport will be used for reference. If set to null Camera.main will be used.
    /// </summary>
    public Camera sourceCamera;

    /// <summary>
    /// Top left point whose transform's position will be used as a reference.
    /// </summary>
    public Transform topLeft;

    /// <summary>
    /// Bottom right point whose transform's position will be used as a reference.
    /// </summary>
    public Transform bottomRight;

    /// <summary>
    /// Height for the camera in its full size.
    /// </summary>
    public float fullSize = 1f;

    Camera mCam;

    void Start()
    {
        mCam = GetComponent<Camera>();

        // Camera.main is used only when no source camera was assigned; LateUpdate relies on one of
        // them existing.
        if (sourceCamera == null)
        {
            sourceCamera = Camera.main;
        }
    }

    /// <summary>
    /// Update the camera, applying the new viewport.
    /// </summary>

    void LateUpdate()
    {
        // If either marker is unset, the viewport is left as it is.
        if (topLeft != null && bottomRight != null)
        {
            Vector3 screenTopLeft = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 screenBottomRight = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // The rect starts at the bottom-left corner because screen y grows upward. For
            // example, on a 1000x800 screen with the top-left at (100,600) and the bottom-right at
            // (500,200), this gives x 0.1, y 0.25, width 0.4 and height 0.5.
            Rect r = new Rect(
                screenTopLeft.x / Screen.width,
                screenBottomRight.y / Screen.height,
                (screenBottomRight.x - screenTopLeft.x) / Screen.width,
                (screenTopLeft.y - screenBottomRight.y) / Screen.height);

            // With fullSize 1 and height 0.5, the size becomes 0.5.
            float hs = fullSize * r.height;

            if (r != mCam.rect) mCam.rect = r;
            if (mCam.orthographicSize != hs) mCam.orthographicSize = hs;
        }
    }
}
