/*
 * Sends 3D sound events placed at this object's transform for defense moments. Only the start and
 * buildup calls send anything, and both use "Defense_Start".
 */
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class DefenseSFXComponent : MonoBehaviour
{
	public void PlayStartSFX()
	{
		SFXEvent defenseStartSFX = new SFXEvent(SFXEventType.SFX3DSound, "Defense_Start", transform);
		defenseStartSFX.SendSFXEvent();
	}

	public void PlayBuildupSFX()
	{
		SFXEvent defenseBuildupSFX = new SFXEvent(SFXEventType.SFX3DSound, "Defense_Start", transform);
		defenseBuildupSFX.SendSFXEvent();
	}

	public void PlayRefreshSFX()
	{
	}

	public void PlayEndSFX()
	{
	}

	public void PlayHitSFX()
	{
	}

	public void PlayPenetratedSFX()
	{
	}
}
