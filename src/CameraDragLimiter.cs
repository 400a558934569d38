/*
 * Each frame, if the object is at or beyond an X or Z limit, tweens it to treshold inside that
 * limit over tweenTime; only the first matching check runs per frame, X before Z.
 */
using UnityEngine;

public class CameraDragLimiter : MonoBehaviour
{
	public float minX;

	public float maxX;

	public float minZ;

	public float maxZ;

	public float treshold;

	public float tweenTime = 0.5f;

	private void Update()
	{
		if (base.transform.position.x <= minX)
		{
			LeanTween.moveX(base.gameObject, minX + treshold, tweenTime);
		}
		else if (base.transform.position.x >= maxX)
		{
			LeanTween.moveX(base.gameObject, maxX - treshold, tweenTime);
		}
		else if (base.transform.position.z <= minZ)
		{
			LeanTween.moveZ(base.gameObject, minZ + treshold, tweenTime);
		}
		else if (base.transform.position.z >= maxZ)
		{
			LeanTween.moveZ(base.gameObject, maxZ - treshold, tweenTime);
		}
	}
}
