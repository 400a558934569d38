/*
 * Sets a uniform scale once, at Awake. When height/width is below 1.6 (for example 1024x768 gives
 * 0.75) the scale is 1.12. Otherwise (for example 1080x1920 gives 1.78) it stays 1.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class FogStretchComponent : MonoBehaviour
{
    #region Runtime

    private void Awake()
    {
        float width = Screen.width;
        float height = Screen.height;
        float aspectRatio = height / width;

        float scale = 1.0f;
        if (aspectRatio < 1.6f)
        {
            // make stretch adjustment for ipad
            scale = 1.12f;
        }

        transform.localScale = new Vector3(scale, scale, scale);
    }

    #endregion //Runtime
}
