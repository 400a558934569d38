/*
 * Receives animation events from a character's animator and turns most of them into named triggers
 * for the sequence system, or plays sounds and effects directly. Each trigger is keyed by the
 * character's SequenceID plus a suffix such as "_attack" or "_special". Start must run before any
 * handler that uses the sequence or camera manager, since it fetches both from the registered
 * GameplayManager. The boss audio methods share three fields that track whether the idle or move
 * loop is playing, so switching between them first stops the "BOSS_IDLE" bus. Prop and backstab
 * events only run Action delegates that other code assigns.
 */
using System;
using UnityEngine;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using SpawnPool = PathologicalGames.SpawnPool;

public class AnimationEventHelper : MonoBehaviour
{

    /// <summary>
    /// Both managers are assigned only in Start; handlers that reach them before then get null.
    /// </summary>
    private SequenceManager _sequenceManager;
    private CameraManager _cameraManager;

    public CharacterAnimatorComponent animatorComponent;
    /// <summary>
    /// Holds -1 when no idle level is playing; PlayEmpireBossMove resets it to -1.
    /// </summary>
    private int _idleLevel = -1;
    /// <summary>
    /// True while the boss idle loop has been started and not yet stopped by PlayEmpireBossMove.
    /// </summary>
    private bool _idleEmpireBossPlaying = false;
    /// <summary>
    /// True while the boss move sound is marked as playing; PlaySFX also clears it.
    /// </summary>
    private bool _moveEmpireBossPlaying = false;

    /// <summary>
    /// Each delegate defaults to an empty lambda, so SpawnProp and the backstab events can invoke
    /// it without a null check when nothing has been assigned.
    /// </summary>
    public Action SpawnPropHandler = () => { };
    public Action BackstabMoveHandler = () => { };
    public Action BackstabGoBackHandler = () => { };

    /// <summary>
    /// Animator parameter hashes are computed once per instance instead of hashing the string on
    /// every call.
    /// </summary>
    private readonly int _paramHurt = Animator.StringToHash("ParamHurt");
    private readonly int _triggerGotoRoot = Animator.StringToHash("TriggerGotoRoot");

    void Start()
    {
        if (animatorComponent == null)
        {
            // Fallback assumes this helper sits on a child of the object that carries the
            // CharacterAnimatorComponent.
            animatorComponent = transform.parent.GetComponent<CharacterAnimatorComponent>();
        }
        var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        _sequenceManager = gameplayManager.SequenceManager;
        _cameraManager = gameplayManager.CameraManager;
    }

    public void CameraShake(float intensityFactor = 1f)
    {
        // Only the intensity scales; duration stays 2.1. For example, a factor of 1 gives 0.08 and
        // a factor of 2.5 gives 0.2.
        float intensity = intensityFactor * 0.08f;
        _cameraManager.PlayCameraShake(2.1f, intensity);
    }

    public void DefenceAnimStart()
    {

    }

    public void DeathStartOfAnim()
    {
        if (animatorComponent != null)
        {
            // The sound group comes from the lowercased Gender enum name, so Gender.EmpireBoss
            // yields "Death_empireboss".
            string charName = animatorComponent.Character.Character.Profile.Gender.ToString().ToLower();
            SFXEvent ev = new SFXEvent(SFXEventType.SFX3DSound, "Death_" + charName, transform);
            ev.SendSFXEvent();

            // The character's HUD is hidden as soon as the death animation starts.
            animatorComponent.Character.HealthComponent.CharacterHUD.gameObject.SetActive(false);
            if (animatorComponent.Character.Character.Profile.Gender == Gender.EmpireBoss)
            {
                // Stops the boss idle loop. The idle and move flags are not reset here.
                MasterAudio.StopBus("BOSS_IDLE");
            }

            // The death effect is parented to the character's parent and placed at this helper's
            // local position.
            Transform death_vfx = PoolManager.Pools[Pools.VFXSpecial].Spawn(Props.Combo_Character_FX_Death, transform.parent);
            death_vfx.localPosition = transform.localPosition;
            // Human-controlled characters get a different local rotation on the effect than AI
            // characters.
            if(!animatorComponent.Character.IsAIPlayer)
            {
                death_vfx.localRotation = new Quaternion(0, 180, 0, 1);
            }
            else
            {
                death_vfx.localRotation = new Quaternion(0, 0, 0, 1);
            }

            // Schedules the pooled effect to return to the pool after 4 seconds, not destroy it.
            PoolManager.Pools[Pools.VFXSpecial].Despawn(death_vfx, 4f);
            if (!animatorComponent.Character.IsAIPlayer)
            {
                // The dead-character UI animation plays only for the human player.
                _cameraManager.PlayDeadCharacterUIAnim(animatorComponent.Character.Character);
            }
        }
    }

    public void DeathEndOfAnim()
    {
        if (animatorComponent != null)
        {
            // The sequence trigger fires first, then HurtEnded clears the hurt flag unless the
            // character is defeated.
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_death", "DeathEndOfAnim", 0f), null);
            HurtEnded();
        }
    }

    public void AttackOnHit()
    {
        if (animatorComponent != null)
        {
            // Attack events all use the SequenceID + "_attack" key and differ only in the event
            // name the sequence listens for.
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_attack", "AttackOnHit", 0f), null);
        }
    }

    public void AttackAttackParticles()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_attack", "AttackAttackParticles", 0f), null);
        }
    }

    public void AttackHitParticles()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_attack", "AttackHitParticles", 0f), null);
        }
    }

    public void PlaySFX(string sfxGroupName)
    {
        if (animatorComponent != null)
        {
            // Clearing the move flag lets the next PlayEmpireBossMove send the move sound again,
            // even though nothing stops it here.
            _moveEmpireBossPlaying = false;
            // Any exception from sending the sound is swallowed, so a missing group does not break
            // the animation event.
            try
            {
                SFXEvent ev = new SFXEvent(SFXEventType.SFX3DSound, sfxGroupName, transform);
                ev.SendSFXEvent();
            }
            catch (Exception)
            {
            }
        }
    }

    public void PlayEmpireBossIdle(int idleLevel)
    {
        if (animatorComponent != null)
        {
            try
            {
                // Switching from move to idle stops the shared bus so the move sound does not
                // overlap the idle loop.
                if (_moveEmpireBossPlaying)
                {
                    MasterAudio.StopBus("BOSS_IDLE");
                    _moveEmpireBossPlaying = false;
                }

                // Replays only when idle is not running or the level changed. With level 1
                // playing, a call with 1 does nothing and a call with 2 sends variation
                // "Empire_Boss_Idle_02". The "00" format pads single digits.
                if (!_idleEmpireBossPlaying || idleLevel != _idleLevel)
                {
                    SFXEvent ev = new SFXEvent(SFXEventType.SFX3DSound, "Empire_Boss_Idle", transform, 1, null, 0, "Empire_Boss_Idle_" + idleLevel.ToString("00"));
                    ev.SendSFXEvent();
                    _idleEmpireBossPlaying = true;
                    _idleLevel = idleLevel;
                }

            }
            catch (Exception)
            {
            }
        }
    }

    public void PlayEmpireBossMove()
    {
        if (animatorComponent != null)
        {
            try
            {
                // Switching from idle to move stops the bus and resets the level, so the next idle
                // call always restarts the loop.
                if (_idleEmpireBossPlaying)
                {
                    MasterAudio.StopBus("BOSS_IDLE");
                    _idleEmpireBossPlaying = false;
                    _idleLevel = -1;
                }

                // The move sound is sent once until PlaySFX or another idle call clears the flag.
                if (!_moveEmpireBossPlaying)
                {
                    SFXEvent ev = new SFXEvent(SFXEventType.SFX3DSound, "Empire_Boss_Move", transform);
                    ev.SendSFXEvent();
                    _moveEmpireBossPlaying = true;
                }


            }
            catch (Exception)
            {
            }
        }
    }

    public void SpecialAttackHit()
    {
        if (animatorComponent != null)
        {
            // Special-move events use the SequenceID + "_special" key; HealingEffect,
            // BlessingEffect and the beam and move-target events share it.
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_special", "SpecialAttackHit", 0f), null);
        }
    }

    public void SpecialAttackParticles()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_special", "SpecialAttackParticles", 0f), null);
        }
    }

    public void SpecialAttackHitParticles()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_special", "SpecialAttackHitParticles", 0f), null);

        }
    }

    public void DefenceStartParticleEffect()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_defence", "DefenceStartParticleEffect", 0f), null);
        }
    }

    public void HealingEffect()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_special", "HealingEffect", 0f), null);
        }
    }

    public void BlessingEffect()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_special", "BlessingEffect", 0f), null);
        }
    }

    public void SwitchWeapon()
    {
        if (animatorComponent != null)
        {
            // Weapon switching has its own "_switchWeapon" key, while AttackOnSwitchFinished
            // reports back on the attack key.
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_switchWeapon", "SwitchWeapon", 0f), null);
        }
    }

    public void AttackOnSwitchFinished()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_attack", "AttackOnSwitchFinished", 0f), null);
        }
    }

    public void AttackOnAttackFinished()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_attack", "AttackOnAttackFinished", 0f), null);
        }
    }

    public void AttackStartMotionTrail()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_attack", "AttackStartMotionTrail", 0f), null);
        }
    }

    public void AttackStopMotionTrail()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_attack", "AttackStopMotionTrail", 0f), null);
        }
    }

    public void AttackStartMove(int lastAnim)
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_attack", "AttackStartMove", 0f), null);
            // Animation events pass the flag as an int. Only 1 adds the AttackLastAnim trigger,
            // after AttackStartMove; any other value sends just the first trigger.
            if (lastAnim == 1)
            {
                _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_attack", "AttackLastAnim", 0f), null);
            }
        }
    }

    public void AttackEndOfAnim()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_attack", "AttackEndOfAnim", 0f), null);
        }
    }

    public void SpecialEndOfAnim()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_special", "SpecialEndOfAnim", 0f), null);
        }
    }

    public void SpecialStartMove(int lastAnim)
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_special", "SpecialStartMove", 0f), null);
            // Same rule as AttackStartMove: only 1 adds SpecialLastAnim after SpecialStartMove.
            if (lastAnim == 1)
            {
                _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_special", "SpecialLastAnim", 0f), null);
            }
        }
    }

    public void HurtEnded()
    {
        // A defeated character keeps ParamHurt set, so the animator is not pulled out of the hurt
        // state after death.
        if (animatorComponent != null && !animatorComponent.Character.IsDefeated())
        {
            animatorComponent.SetBool(_paramHurt, false);
        }
    }

    public void ResetRootTrigger()
    {
        // Unlike the other handlers, this does not check animatorComponent for null.
        animatorComponent.ResetTrigger(_triggerGotoRoot);
    }

    public void SpawnProp(string propType)
    {
        // The handler takes no arguments, so propType does not reach it.
        SpawnPropHandler();
    }

    public void BackstabMove()
    {
        BackstabMoveHandler();
    }

    public void BackstabGoBack()
    {
        BackstabGoBackHandler();
    }

    public void BeamUpTarget()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_special", "BeamUpTarget", 0f), null);
        }
    }

    public void BeamDownTarget()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_special", "BeamDownTarget", 0f), null);
        }
    }

    public void MoveTarget()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID + "_special", "MoveTarget", 0f), null);
        }
    }

    public void EndOfAnimTrigger()
    {
        if (animatorComponent != null)
        {
            // These three events use the bare SequenceID with no suffix, so they reach whichever
            // sequence is keyed by the plain ID.
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID, "EndOfAnimTrigger", 0f), null);
        }
    }

    public void AttackHitTrigger()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID, "AttackHitTrigger", 0f), null);
        }
    }

    public void AttackVfx()
    {
        if (animatorComponent != null)
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(animatorComponent.SequenceID, "AttackVfx", 0f), null);
        }
    }
}
