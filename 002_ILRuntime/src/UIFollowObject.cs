/*
 * Keeps a UI element over a world point: a tracked Transform when followType is 0, or a fixed
 * position when it is 1, plus an offset. Each LateUpdate, Refresh projects the point through the
 * main camera into viewport coordinates, back out through the UI camera, then into the parent's
 * local space.
 */
using UnityEngine;

public class UIFollowObject : MonoBehaviour
{
    public Transform _followObject;
    public Vector3 _offset;

    public Camera _uiCamera;
    public Camera _mainCamera;
    public int followType = 0;

    private Vector3 pos;
    private Vector3 followPos;

    void LateUpdate()
    {
        Refresh();
    }

    /// <summary>
    /// Uses Camera.main and refreshes at once, so the element does not show at its old position for
    /// a frame.
    /// </summary>
    public void Init(Transform followObject, Vector3 offset, Camera uiCamera)
    {
        _followObject = followObject;
        _offset = offset;
        _uiCamera = uiCamera;
        _mainCamera = Camera.main;
        this.followType = 0;

        Refresh();
    }

    public void Init(Vector3 pos, Vector3 offset, Camera uiCamera)
    {
        followPos = pos;
        _offset = offset;
        _uiCamera = uiCamera;
        _mainCamera = Camera.main;
        this.followType = 1;
        Refresh();
    }

    public void Refresh()
    {
        // Without both cameras nothing moves. Type 0 also needs _followObject, and both types need
        // a parent transform.
        if (_uiCamera == null || _mainCamera == null)
        {
            return;
        }
        if (followType == 0)
        {
            this.pos = _mainCamera.WorldToViewportPoint(_followObject.position + _offset);
        }
        else
        {
            this.pos = _mainCamera.WorldToViewportPoint(followPos + _offset);
        }
        // The viewport is a shared 0–1 space, so a point at the centre of the main view (0.5, 0.5)
        // lands at the centre of the UI camera's view.
        pos = _uiCamera.ViewportToWorldPoint(pos);
        pos = transform.parent.InverseTransformPoint(pos);
        // z is dropped so the element stays in its parent's plane.
        pos.z = 0;
        transform.localPosition = pos;
    }
}
