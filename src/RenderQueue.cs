/*
 * Keeps the material's render queue equal to Queue, reapplying it on any frame where it differs.
 */
using UnityEngine;

public class RenderQueue : MonoBehaviour
{
    public int Queue = 0;

	void Awake ()
    {
        renderer.material.renderQueue = Queue;
	}
	
	void Update ()
    {
        if (Queue != renderer.material.renderQueue)
        {
            renderer.material.renderQueue = Queue;
        }
	}
}
