// Stand-in for NGUI's (Tasharen) UIAnchor: keeps this object on its container's position.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public GameObject container;

    protected virtual void Update()
    {
        ForceUpdate();
    }

    public void ForceUpdate()
    {
        if (container != null)
        {
            transform.position = container.transform.position;
        }
    }
}
