/*
 * Exposes an IsVictory flag and a PlayFlagSFX entry point.
 */
using UnityEngine;

public class FlagSFXComponent : MonoBehaviour
{
	public bool IsVictory;

	#region FlagSFX

	public void PlayFlagSFX()
	{
	}

	#endregion
}
