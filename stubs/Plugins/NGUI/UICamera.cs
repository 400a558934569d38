// Stand-in for NGUI's (Tasharen) UICamera: marks the camera that sees the UI; input comes from the host.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>The camera of the first enabled UICamera.</summary>
    public static Camera mainCamera
    {
        get
        {
            UICamera ui = FindObjectOfType<UICamera>();
            return ui != null ? ui.GetComponent<Camera>() : null;
        }
    }
}
