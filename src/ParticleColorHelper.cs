/*
 * Sets the start color of each assigned particle system to one given color.
 */
using UnityEngine;

public class ParticleColorHelper : MonoBehaviour {

	public ParticleSystem[] _coloredParticleSystems;
	
	public void ChangeColor( Color fxColor )
	{
		foreach( ParticleSystem psys in _coloredParticleSystems)
		{
			psys.startColor = fxColor;
		}
	}
}
