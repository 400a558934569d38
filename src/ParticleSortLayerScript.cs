/*
 * Sets the particle renderer's material render queue to renderQueue on every enable.
 */
using UnityEngine;

public class ParticleSortLayerScript : MonoBehaviour 
{
	public int renderQueue = 4000;

	void OnEnable()
	{
		var ren = GetComponent<ParticleSystemRenderer>();

		ren.material.renderQueue = renderQueue;
	}	
}
