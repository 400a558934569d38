/*
 * Turns a long press on its camera into tooltip calls on ITooltipable colliders in the Tooltipable
 * layer. A press starts timing. Once the hold passes the configured delay while staying near its
 * start, a single raycast picks the target, which gets a pressed OnTooltipGesture and then
 * OnTooltipUpdate on later held frames. Releasing or moving too far ends the gesture. A sticky
 * target stays open after release until a later gesture ends with no target, and the optional
 * full-screen blocker is active meanwhile. Nothing runs until BootCompleted supplies the movement
 * threshold.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class TooltipGestureRecognizerComponent : MonoBehaviour
{
    /// <summary>
    /// Starts as an empty delegate so it can be invoked without a null check; true means a tooltip
    /// opened, false that one closed.
    /// </summary>
    public Action<bool> TooltipEvent = (a) => { };

    // Internal
    private Camera _camera;
    private TouchInfo _touchInfo;
    private bool _isInLongPressGesture;
    private bool _isBeingPressed;
    private ITooltipable _tooltipableComponent;
    private ITooltipable _stickyTooltip;
    private int _layerMask;
    private float _maxOffsetDeltaSqr;
    private Vector2 _startPosition;
    private bool _initialized = false;

    private TooltipInfo _tooltipInfo = new TooltipInfo();

    [SerializeField]
    private GameObject _fullScreenInputBlocker;

    private void Awake()
    {
        _camera = GetComponent<Camera>();
        _layerMask = 1 << LayerMask.NameToLayer("Tooltipable");
        _startPosition = Vector2.zero;

        if (_fullScreenInputBlocker != null)
        {
            // With the blocker on the Tooltipable layer, a raycast that hits it as the nearest
            // collider stops there instead of reaching tooltip targets behind it.
            _fullScreenInputBlocker.layer = LayerMask.NameToLayer("Tooltipable");
            _fullScreenInputBlocker.SetActive(false);
        }

        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<Lorrorio.SabersEdge.Events.BootEvent> (this, OnBootComplete);
    }

    void OnDestroy()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<Lorrorio.SabersEdge.Events.BootEvent> (this);
    }

    void OnBootComplete (Lorrorio.SabersEdge.Events.BootEvent bootEvent) {
        if (bootEvent.Type == Lorrorio.SabersEdge.Events.BootEventType.BootCompleted) {
            // The allowed drift is a ratio of screen width, squared so it can be compared with
            // sqrMagnitude: a ratio of 0.05 on a 1080-pixel-wide screen gives 54 pixels, stored as
            // 2916.
            _maxOffsetDeltaSqr = DataManager.Instance.GameConfiguration.UIConfiguration.TooltipPressScreenWidthRatioSensibility * Screen.width;
            _maxOffsetDeltaSqr *= _maxOffsetDeltaSqr;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<Lorrorio.SabersEdge.Events.BootEvent> (this);
            _initialized = true;
        }
    }

    public void Update()
    {
        if (!_initialized)
            return;

        // Mobile players read the first touch; every other platform uses the left mouse button.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    BeginTooltipGestureRecognition(touch.position);
                    _startPosition = touch.position;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    // A normal release passes false, which lets a sticky target remain open.
                    EndTooltipGesture(false);
                }
                else if (touch.phase == TouchPhase.Stationary || ((_startPosition - touch.position).sqrMagnitude < _maxOffsetDeltaSqr))
                {
                    if (_isBeingPressed)
                    {
                        DetectTooltipTriggerComponent(touch.position, touch.GetForce(), touch.GetMaxForce());
                    }
                }
                else
                {
                    // A touch that moved past the threshold ends with true, so even a sticky
                    // target is closed instead of kept.
                    EndTooltipGesture(true);
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                BeginTooltipGestureRecognition(Input.mousePosition);
            }
            else if (Input.GetMouseButton(0))
            {
                if (_isBeingPressed)
                {
                    Vector3 currentPosition = Input.mousePosition;

                    // If moved too much the gesture is not triggered
                    if ((_touchInfo.startPosition - currentPosition).sqrMagnitude > _maxOffsetDeltaSqr)
                    {
                        EndTooltipGesture(true);
                    }
                    else
                    {
                        // The mouse has no pressure, so it reports force 1 and max force -1, the
                        // same values used when a gesture ends.
                        DetectTooltipTriggerComponent(currentPosition, 1, -1);
                    }
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                EndTooltipGesture(false);
            }
        }
    }

    void BeginTooltipGestureRecognition(Vector3 initialPosition)
    {
        _isInLongPressGesture = false;
        _isBeingPressed = true;
        _touchInfo = new TouchInfo { startTime = Time.time, startPosition = initialPosition };
    }

    void DetectTooltipTriggerComponent(Vector3 position, float force, float maxForce)
    {
        // Elapsed scaled time is divided by timeScale to approximate real seconds: 0.4 scaled
        // seconds at timeScale 0.5 count as 0.8.
        if ( ((Time.time - _touchInfo.startTime) / Time.timeScale) > DataManager.Instance.GameConfiguration.UIConfiguration.TooltipPressDelay )
        {
            if (!_isInLongPressGesture)
            {
                RaycastHit hit;
                Ray ray = _camera.ScreenPointToRay(position);

                if (Physics.Raycast(ray, out hit, Mathf.Infinity, _layerMask))
                {
                    var tooltipableComponent = hit.collider.GetComponent(typeof(ITooltipable)) as ITooltipable;
                    if (tooltipableComponent != null)
                    {
                        Vector2 finalPos = Vector2.zero;
                        // Only a touch supplies a viewport position; with the mouse, Position
                        // stays at zero.
                        if (Input.touchCount == 1) {
                            Touch touch = Input.GetTouch (0);
                            finalPos = _camera.ScreenToViewportPoint (touch.position);
                        }
                        _tooltipableComponent = tooltipableComponent;
                        _tooltipInfo.Pressed = true;
                        _tooltipInfo.Position = finalPos;
                        _tooltipInfo.Force = force;
                        _tooltipInfo.MaxForce = maxForce;
                        _tooltipableComponent.OnTooltipGesture(_tooltipInfo);
                        TooltipEvent(true);
                    }
                }

                // Set even when the raycast misses, so each press picks its target at most once
                // and a miss is not retried until the next press.
                _isInLongPressGesture = true;
            }
            else
            {
                if (_tooltipableComponent != null)
                {
                    _tooltipInfo.Force = force;
                    _tooltipInfo.MaxForce = maxForce;
                    _tooltipableComponent.OnTooltipUpdate(_tooltipInfo);
                }
            }
        }
    }

    void EndTooltipGesture(bool fromTouchReleased)
    {
        // The info is reset before any release call, so targets always see Pressed false with
        // neutral force values when closing.
        _tooltipInfo.Pressed = false;
        _tooltipInfo.Position = Vector2.zero;
        _tooltipInfo.Force = 1;
        _tooltipInfo.MaxForce = -1;

        // With no sticky tooltip open, a sticky target released normally becomes the sticky
        // tooltip without a close call; any other target is closed.
        if (_stickyTooltip == null)
        {
            if (_tooltipableComponent != null)
            {
                if (_tooltipableComponent.IsSticky && !fromTouchReleased)
                {
                    _stickyTooltip = _tooltipableComponent;
                }
                else
                {
                    _tooltipableComponent.OnTooltipGesture(_tooltipInfo);
                    TooltipEvent(false);
                }
            }
        }
        else
        {
            if (_tooltipableComponent != null)
            {
                // While a sticky tooltip is open, a new non-sticky target is closed as usual; a
                // new sticky target is neither closed nor stored, and the open one stays.
                if (!_tooltipableComponent.IsSticky)
                {
                    _tooltipableComponent.OnTooltipGesture(_tooltipInfo);
                    TooltipEvent(false);
                }
            }
            else
            {
                // A gesture that ended with no target closes and clears the open sticky tooltip.
                _stickyTooltip.OnTooltipGesture(_tooltipInfo);
                _stickyTooltip = null;
                TooltipEvent(false);
            }
        }

        if (_fullScreenInputBlocker != null)
        {
            // The blocker is active exactly while a sticky tooltip is held.
            _fullScreenInputBlocker.SetActive(_stickyTooltip != null);
        }

        _tooltipableComponent = null;
        _isInLongPressGesture = false;
        _isBeingPressed = false;
        _startPosition = Vector2.zero;
    }
}
