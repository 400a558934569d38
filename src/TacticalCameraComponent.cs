/*
 * Runs a timed list of camera effects. Each CamEvent fades the colour of a sprite or UI widget
 * over a time window, starts a camera shake, toggles an object, or just waits. StartCombo and
 * StartWait build the list and reset the clock. Update advances the clock by the frame time and
 * applies and drops events until the list is empty, after which the list becomes null. StartCombo
 * is ignored while a list is running, whereas StartWait replaces any running list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class TacticalCameraComponent : MonoBehaviour
{
    CameraManager _cameraManager;

    public UITexture BlankScreen;
    public SpriteRenderer SpeedLines;
    public SpriteRenderer Fog;
    public Color FXColor;

    // Text localization
    private UILocalize _textLocalizer;

    private enum Operations
    {
        FADE,
        COLOR_OVER_TIME,
        CAM_SHAKE,
        ENABLE_OBJECT,
        DISABLE_OBJECT,
        WAIT
    }

    /// <summary>
    /// One scheduled effect, timed in seconds from the start of its list. An event that sets no op
    /// gets FADE, the first enum value, and is handled as a colour fade.
    /// </summary>
    private class CamEvent
    {
        public Operations op;
        public float startTime;
        public float endTime;
        public float power;

        public object attachedObject;
        public Color startingColor;
        public Color endColor;
    }

    /// <summary>
    /// Seconds since the current list started. It only advances while events remain.
    /// </summary>
    private float _currentTime;
    private List<CamEvent> _activeEvents;

    #region Runtime

    void Start ()
    {
        var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        _cameraManager = gameplayManager.CameraManager;
    }

    void Update()
    {
        if (_activeEvents != null && _activeEvents.Count > 0)
        {
            _currentTime += Time.deltaTime;

            // Looping backward keeps the indices valid across RemoveAt. Because each list is
            // reversed after it is built, this visits events in the order they were added, so a
            // later-added fade on the same renderer wins within a frame.
            for (int i = _activeEvents.Count - 1; i >= 0; i--)
            {
                // Events whose window has not begun are skipped but kept.
                if (_currentTime < _activeEvents[i].startTime)
                    continue;

                switch (_activeEvents[i].op)
                {
                    case Operations.FADE:
                    case Operations.COLOR_OVER_TIME:
                        // The fraction of the window that has passed, clamped to 0..1. For
                        // example, a 0.05-0.1 window at time 0.075 gives 0.5.
                        UpdateColor(_activeEvents[i], Mathf.Clamp((_currentTime - _activeEvents[i].startTime)/(_activeEvents[i].endTime - _activeEvents[i].startTime), 0f, 1f));
                        break;

                    case Operations.CAM_SHAKE:
                        // The shake is handed to CameraManager once, with the window length as its
                        // duration, and the event is removed straight away.
                        _cameraManager.PlayCameraShake(_activeEvents[i].endTime - _activeEvents[i].startTime, _activeEvents[i].power);
                        _activeEvents.RemoveAt(i);
                        break;

                    case Operations.ENABLE_OBJECT:
                        (_activeEvents[i].attachedObject as GameObject).SetActive(true);
                        _activeEvents.RemoveAt(i);
                        continue;

                    case Operations.DISABLE_OBJECT:
                        (_activeEvents[i].attachedObject as GameObject).SetActive(false);
                        _activeEvents.RemoveAt(i);
                        continue;
                }

                // The count check covers events already removed above. An event ends once the
                // clock passes its endTime, after a last update at fraction 1. An endTime of 0
                // ends the event on its first active frame.
                if(_activeEvents.Count > i)
                {
                    if (_currentTime > _activeEvents[i].endTime || _activeEvents[i].endTime == 0)
                    {
                        _activeEvents.RemoveAt(i);
                    }
                }
            }

            // Setting the list to null lets StartCombo run again.
            if(_activeEvents.Count == 0)
            {
                _activeEvents = null;
            }
        }
    }

    /// <summary>
    /// Attached objects of any other type are left untouched.
    /// </summary>
    private static void UpdateColor(CamEvent operation, float lerp)
    {
        var color = Color.Lerp(operation.startingColor, operation.endColor, lerp);
        if (operation.attachedObject is SpriteRenderer)
            ((SpriteRenderer)operation.attachedObject).color = color;
        else if (operation.attachedObject is UIWidget)
            ((UIWidget) operation.attachedObject).color = color;
    }

    #endregion //Runtime

    /// <summary>
    /// Returns the latest endTime minus the elapsed time, for example 1 at the start of a combo.
    /// Returns 0 when no list is running.
    /// </summary>
    public float TimeLeft()
    {
        if (_activeEvents == null || (_activeEvents != null && _activeEvents.Count == 0))
            return 0f;

        var endTime = _activeEvents[0].endTime;
        endTime = _activeEvents.Select(ev => ev.endTime).Concat(new float[] { endTime }).Max();
        return endTime - _currentTime;
    }

    /// <summary>
    /// Replaces any running list with a single WAIT event. It does nothing but keep the list open
    /// for waitTime seconds, so TimeLeft counts it down.
    /// </summary>
    public void StartWait(float waitTime)
    {
        _activeEvents = new List<CamEvent>
                       {
                           new CamEvent
                           {
                               op = Operations.WAIT,
                               endTime = waitTime
                           }
                       };
        _currentTime = 0;
        _activeEvents.Reverse();
    }

    public void StartCombo(Color tileColor)
    {
        // FXColor is stored even when a combo is already running and the call below is ignored.
        FXColor = tileColor;
        StartCombo();
    }

    /// <summary>
    /// Turns on the three effect objects fully transparent, then schedules the effects. The flash
    /// fades in over the first 0.05 s, and the speed lines and fog fade in to FXColor over the same
    /// 0.05 s. A 1 s shake starts. The flash changes twice more, ending at 0.15 s. The speed lines
    /// and fog fade out between 0.8 s and 1 s.
    /// </summary>
    public void StartCombo()
    {
        if (_activeEvents != null)
            return;

        _activeEvents = new List<CamEvent>();

        BlankScreen.gameObject.SetActive(true);
        BlankScreen.color = ColorConverter.HexToRGB("FFFFFF00");
        SpeedLines.gameObject.SetActive(true);
        SpeedLines.color = new Color(FXColor.r, FXColor.g, FXColor.b, 0f);
        Fog.gameObject.SetActive(true);
        Fog.color = new Color(FXColor.r, FXColor.g, FXColor.b, 0f);

        var flareFadeIn = new CamEvent
                          {
                              attachedObject = BlankScreen,
                              startingColor = BlankScreen.color,
                              endColor = ColorConverter.HexToRGB("FFFFFFFF"),
                              endTime = 0.05f
                          };

        _activeEvents.Add(flareFadeIn);

        var speedLinesFade = new CamEvent
                                 {
                                     attachedObject = SpeedLines,
                                     startingColor = SpeedLines.color,
                                     endColor = FXColor,
                                     endTime = 0.05f
                                 };

        _activeEvents.Add(speedLinesFade);

        var fogFadeIn = new CamEvent
                        {
                            attachedObject = Fog,
                            startingColor = Fog.color,
                            endColor = FXColor,
                            endTime = 0.05f
                        };

        _activeEvents.Add(fogFadeIn);

        var shakeCam = new CamEvent
                       {
                           op = Operations.CAM_SHAKE,
                           endTime = 1f,
                           power = 0.08f
                       };

        _activeEvents.Add(shakeCam);

        var flareFadeOut = new CamEvent
                           {
                               attachedObject = BlankScreen,
                               startingColor = ColorConverter.HexToRGB("FFFFFFFF"),
                               endColor = FXColor,
                               startTime = 0.05f,
                               endTime = 0.1f
                           };

        _activeEvents.Add(flareFadeOut);

        var flareFadeBlack = new CamEvent
                             {
                                 attachedObject = BlankScreen,
                                 startingColor = ColorConverter.HexToRGB("FFFFFFFF"),
                                 endColor = ColorConverter.HexToRGB("FFFFFF00"),
                                 startTime = 0.1f,
                                 endTime = 0.15f
                             };

        _activeEvents.Add(flareFadeBlack);

        var speedLinesFadeFast = new CamEvent
                                 {
                                     attachedObject = SpeedLines,
                                     startingColor = ColorConverter.HexToRGB("FFFFFFFF"),
                                     endColor = ColorConverter.HexToRGB("FFFFFF00"),
                                     startTime = 0.8f,
                                     endTime = 1f
                                 };

        _activeEvents.Add(speedLinesFadeFast);

        var fogFadeOut = new CamEvent
                         {
                             attachedObject = Fog,
                             startingColor = FXColor,
                             endColor = ColorConverter.HexToRGB("FFFFFF00"),
                             startTime = 0.8f,
                             endTime = 1f
                         };

        _activeEvents.Add(fogFadeOut);

        _currentTime = 0;
        // Reversing the list pairs with Update's backward loop so that events run in the order
        // they were added.
        _activeEvents.Reverse();
    }
}
