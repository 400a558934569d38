/*
 * Relays Unity application lifecycle callbacks as SceneEvent messages on the MVVM Light default
 * Messenger. Any code registered there for SceneEvent hears about pause, resume, focus changes,
 * quit and scene open or close without holding a reference to this component.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class SceneDispatcherComponent : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, it stays null until an instance has awoken, and the most recently awoken
    /// instance replaces any earlier one.
    /// </summary>
    public static SceneDispatcherComponent _instance;

    public SceneDispatcherComponent()
    {
    }

    public static SceneDispatcherComponent Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    void OnApplicationPause( bool paused )
    {
        // Unity passes true when the application is being paused and false when it resumes; each
        // case sends its own SceneEventType.
        if ( paused )
        {
            Messenger.Default.Send<SceneEvent>( new SceneEvent( SceneEventType.ApplicationPause ) );
        }
        else
        {
            Messenger.Default.Send<SceneEvent>( new SceneEvent( SceneEventType.ApplicationResume ) );
        }
    }

    void OnApplicationFocus( bool focused )
    {
        if ( focused )
        {
            Messenger.Default.Send<SceneEvent>( new SceneEvent( SceneEventType.ApplicationFocused ) );
        }
        else
        {
            Messenger.Default.Send<SceneEvent>( new SceneEvent( SceneEventType.ApplicationUnfocused ) );
        }
    }

    void OnApplicationQuit()
    {
        Messenger.Default.Send<SceneEvent>( new SceneEvent( SceneEventType.ApplicationQuit ) );
    }

    void OnSceneOpen()
    {
        Messenger.Default.Send<SceneEvent>( new SceneEvent( SceneEventType.SceneOpen ) );
    }

    void OnSceneClose()
    {
        Messenger.Default.Send<SceneEvent>( new SceneEvent( SceneEventType.SceneClose ));
    }
}
