/*
 * Watches single-finger touches on its camera. When a touch begins, it raycasts the 2DUI layer to
 * find the touched UI object and any ISwipable on it, then updates CameraDrag. When the touch
 * ends, it re-enables dragging and reports a horizontal swipe to the remembered target. Frames
 * with zero or several touches are ignored.
 */
using UnityEngine;

public class SwipeGestureRecognizerComponent : MonoBehaviour
{
    public float sensibility;
    
    // Internal
    private TouchInfo _touchInfo;
    private Camera _camera;
    private int _layerMask;

    private GameObject _uiTarget;
    private ISwipable _swipableTarget;

    public void Awake()
    {
        _camera = GetComponent<Camera>();
        // Bit mask holding only the 2DUI layer, so the raycast skips all other colliders.
        _layerMask = 1 << LayerMask.NameToLayer("2DUI");
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                StartSwipeDetection(touch.position);
                DetectSwipableComponent();

                ToggleCameraDrag(false);
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                EndSwipeDetection(touch.position);

                ToggleCameraDrag(true);
            }
        }
    }

    void ToggleCameraDrag(bool enabled)
    {
        CameraDrag drag = GameObject.FindObjectOfType<CameraDrag>();
        if (drag != null)
        {
            // Dragging is allowed only while the map is enabled, and then either on release or
            // when the touch began on no UI object; pressing on a 2DUI collider blocks the drag
            // until release.
            drag.enabled = (_uiTarget == null || enabled) && Lorrorio.SabersEdge.WorldMap.WorldUtils.MapEnabled;
        }
    }

    private void StartSwipeDetection(Vector3 position)
    {
        // Only startPosition is read afterwards; the start time is stored but not used here.
        _touchInfo = new TouchInfo { startTime = Time.time, startPosition = position };
    }

    private void EndSwipeDetection(Vector3 position)
    {

        // Only horizontal distance counts, and it must exceed sensibility: with sensibility 50, a
        // move from x 300 to 220 gives -80 and OnSwipe(true), 300 to 380 gives OnSwipe(false), and
        // 300 to 340 does nothing.
        if (position.x - _touchInfo.startPosition.x < -sensibility)
        {
            if (_swipableTarget != null)
            {
                _swipableTarget.OnSwipe(true);
            }
        }
        else if (position.x - _touchInfo.startPosition.x > sensibility)
        {
            if (_swipableTarget != null)
            {
                _swipableTarget.OnSwipe(false);
            }
        }
    }

    private void DetectSwipableComponent()
    {
        RaycastHit hit;
        Ray ray = _camera.ScreenPointToRay(_touchInfo.startPosition);

        bool isHit = Physics.Raycast(ray, out hit, Mathf.Infinity, _layerMask);

        if (isHit)
        {
            _uiTarget = hit.collider.gameObject;

            // A UI hit without ISwipable clears the previous swipable target.
            var swipableComponent = hit.collider.GetComponent(typeof(ISwipable)) as ISwipable;
            if (swipableComponent != null)
            {
                _swipableTarget = swipableComponent;
            }
            else
            {
                _swipableTarget = null;
            }
        }
        else
        {
            _uiTarget = null;
            _swipableTarget = null;
        }
    }
}
