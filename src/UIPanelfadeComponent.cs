/*
 * Starts inactive; each time it is enabled, it turns its alpha tween on.
 */
using UnityEngine;

public class UIPanelfadeComponent : MonoBehaviour
{
    [SerializeField]
    private TweenAlpha _tweenAlpha;

    void Start() {
        gameObject.SetActive(false);
    }

    void OnEnable() {
        _tweenAlpha.enabled = true;
    }
}
