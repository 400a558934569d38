/*
 * Moves a pooled combo sparkle from where it is to a target point over kMoveLenght seconds, then
 * swaps it for an activation effect and starts the tactical camera's combo effect. MoveSpark
 * starts the move by setting _lerpSparkleMove to 0. Update advances it each frame and, when the
 * move is done, despawns the sparkle and resets the timer to -1, so the end step runs once per
 * move. An EndCombo sparkle also plays the flame sound and the combo UI animation. Any other
 * sparkle sends a ComboFXEvent when Cameo is set.
 */
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;

using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class ComboSparkleComponent : MonoBehaviour
{
	#region const

	const float kMoveLenght = 0.6f;

	#endregion const

	public CameoComponent	Cameo;
	public bool				EndCombo;
	public int				ComboFaces;
	public float			ComboBonus;
	public AbilityType		AbilityType;

	private CameraManager	_cameraManager;

	/// <summary>
	/// -1 means idle, and any value of 0 or more is the seconds spent in the current move.
	/// </summary>
	private float 			_lerpSparkleMove = -1;

	public Vector3      SparkleStart = Vector3.zero;
	public Vector3      SparkleEnd = Vector3.zero;

	void Start()
	{
		GameplayManager		gameplayManager		= RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

		_cameraManager = gameplayManager.CameraManager;
	}

	void Update()
	{
		if (_lerpSparkleMove >= 0)
		{
			_lerpSparkleMove += Time.deltaTime;

			// Vector3.Lerp clamps the fraction to 1. For example, at 0.3 s of 0.6 s the sparkle is
			// halfway to SparkleEnd.
			transform.position = Vector3.Lerp(SparkleStart, SparkleEnd, _lerpSparkleMove / kMoveLenght);

			if (_lerpSparkleMove >= kMoveLenght)
			{
				Transform activationSparkle = PoolManager.Pools[Pools.VFXSpecial].Spawn(Props.Combo_Character_FX_SparkleActivation, transform.parent);
				activationSparkle.localPosition = transform.localPosition;
				activationSparkle.localRotation = Quaternion.identity;
				// The activation effect goes back to the VFXSpecial pool after 5 seconds.
				PoolManager.Pools[Pools.VFXSpecial].Despawn(activationSparkle, 5);

				PoolManager.Pools[Pools.VFXSpecial].Despawn(transform);
				_lerpSparkleMove = -1f;

				TacticalCameraComponent tacticalCam = _cameraManager.TacticalCamera;
				if (EndCombo) 
				{
                    SFXEvent comboExplosionSFX = new SFXEvent(SFXEventType.SFXNormalSound, "Combo_Flames");
                    comboExplosionSFX.SendSFXEvent();
					
					// True when the combo holds as many faces as the full party count for the
					// encounter.
					bool teamMaximisation = ComboFaces == 
						RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager.PlayerManager.GetFullPlayerPartyCountForEncounter();
					
					tacticalCam.StartCombo(tacticalCam.FXColor);
					
					_cameraManager.PlayComboUIAnim("combo_loc_id", AbilityType, teamMaximisation, ComboBonus);
				}
				else
				{
					tacticalCam.StartCombo();
				}

				if (Cameo != null && !EndCombo)
				{
					Messenger.Default.Send(new ComboFXEvent(FXEventType.Started, Cameo.CharComp.Character, tacticalCam.FXColor, AbilityType));
				}
			}
		}
	}

	public void MoveSpark(Vector3 pos)
	{
		SparkleStart = transform.position;
		SparkleEnd = pos;
		
		_lerpSparkleMove = 0;
	}
}
