/*
 * Drives a character's Animator and the weapon models on its hand bones, and turns sequence
 * triggers into animation parameters, hit sounds and VFX calls on the CharacterComponent. Awake
 * takes the sequence and camera managers from the GameplayManager, and Init must then run before
 * the other members: it caches the CharacterComponent, loads the weapon models, starts the idle at
 * a random offset, subscribes to health changes and registers the death, defence and switch-weapon
 * sequences named after SequenceID. Update counts ParamRandomTime down each frame and picks a new
 * idle variation when it runs out. Weapon swaps take two steps: SetWeaponType records melee or
 * ranged, then SetWeaponOnCharacter shows the matching models. The defence effect is spawned from
 * a pool on the first defence trigger and despawned by TriggerEndOfDefense.
 */
using UnityEngine;

using Lorrorio.SabersEdge.Data;


[RequireComponent(typeof(CharacterComponent))]
public class CharacterAnimatorComponent : MonoBehaviour {

    /// <summary>
    /// Must be assigned before Init; Init, Update and every wrapper method below call it without a
    /// null check.
    /// </summary>
    public Animator     CharacterAnimator   = null;
    /// <summary>
    /// Replaced in Init by this instance's hash code; each registered sequence id is this value
    /// plus a suffix such as "_death".
    /// </summary>
    public string       SequenceID          = string.Empty;
    /// <summary>
    /// WeaponBone1 receives right-hand models and WeaponBone2 left-hand ones; if either is null,
    /// SetWeaponOnCharacter changes nothing.
    /// </summary>
    public GameObject   WeaponBone1         = null;
    public GameObject   WeaponBone2         = null;

    private CharacterComponent   _character = null;
    private SequenceManager _sequenceManager = null;
    private CameraManager   _cameraManager   = null;
    private Animator        _defenseAnimator = null;

    /// <summary>
    /// True means the melee models are shown and ParamCurrentWeapon is 1; false means ranged models
    /// and 2.
    /// </summary>
    private bool            _inMelee        = false;
    /// <summary>
    /// Index 1 is the left-hand model on WeaponBone2 and index 2 the right-hand one on WeaponBone1;
    /// either stays null when the weapon has no model for that hand.
    /// </summary>
    private Transform       _weaponMeleeGO1  = null;
    private Transform       _weaponMeleeGO2  = null;

    private Transform       _weaponRangeGO1  = null;
    private Transform       _weaponRangeGO2  = null;

    private int             _weaponSwitchAnimState = 0;
    private bool            _weaponSwitchStarted = false;

    // Ids use for faster processing :
    private readonly int _reinforcementIdle = Animator.StringToHash("ReinforcementIdle");

    private readonly int _paramRandomTime   = Animator.StringToHash("ParamRandomTime");
    private readonly int _paramIdleVariation= Animator.StringToHash("ParamIdleVariation");
    private readonly int _triggerGotoRoot   = Animator.StringToHash("TriggerGotoRoot");

    /// <summary>
    /// These use layer-qualified state names because they are compared with the current state's
    /// nameHash in the IsIn checks below.
    /// </summary>
    private readonly int _idleRoot          = Animator.StringToHash("Base Layer.IdleRoot");
    private readonly int _idleWait          = Animator.StringToHash("Base Layer.IdleWait");
    private readonly int _actionIdle        = Animator.StringToHash("Attack.ActionIdle");
    private readonly int _specialIdle       = Animator.StringToHash("Special Action.SpecialIdle");

    /// <summary>
    /// Set to 1 for melee and 2 for ranged by SetWeaponOnCharacter.
    /// </summary>
    private readonly int _paramCurrentWeapon= Animator.StringToHash("ParamCurrentWeapon");
    private readonly int _paramHurt         = Animator.StringToHash("ParamHurt");
    private readonly int _triggerDeath      = Animator.StringToHash("TriggerDeath");

    private readonly int _trigger_DefenseBuildUp          = Animator.StringToHash("Trigger_DefenseBuildUp");
    private readonly int _trigger_DefensePenetratingHit   = Animator.StringToHash("Trigger_DefensePenetratingHit");
    private readonly int _trigger_DefenseHit              = Animator.StringToHash("Trigger_DefenseHit");
    private readonly int _trigger_DefenseFadeOut          = Animator.StringToHash("Trigger_DefenseFadeOut");

    private readonly int _triggerSwitchWeapon               = Animator.StringToHash("TriggerSwitchWeapon");
    private readonly int _triggerVictory                    = Animator.StringToHash("TriggerVictory");

    private readonly int _paramStatusEffect = Animator.StringToHash("ParamStatusEffect");

    private void Awake() {

        // Doit être fait en premier :
        GameplayManager gpMan = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        // Init registers its sequences on _sequenceManager, so this assignment has to happen
        // before Init is called.
        _sequenceManager = gpMan.SequenceManager;
        _cameraManager   = gpMan.CameraManager;
    }

    public CharacterComponent Character { get{ return _character; } }


    /// <summary>
    /// For the melee weapon and then the ranged one, a LeftHanded or TwoHanded weapon puts a model
    /// on WeaponBone2 and a RightHanded or TwoHanded one puts a model on WeaponBone1. A weapon type
    /// with no gear visual loads nothing. Every loaded model is hidden, and SetWeaponOnCharacter
    /// later decides which set shows.
    /// </summary>
    private void LoadWeapons()
    {
        // Melee
        WeaponType mw = _character.Character.GearSetController.MeleeWeaponType;
        if (mw != null)
        {
            GearVisual go = _character.Character.GearSetController.MeleeGearVisual;
            if (go != null)
            {
                WieldingType wt = mw.WieldingType;
                // For example, TwoHanded makes both flags true and loads two models, each told it
                // is two-handed; RightHanded sets only _weaponMeleeGO2.
                bool hasLeft = wt == WieldingType.LeftHanded || wt == WieldingType.TwoHanded;
                bool hasRight = wt == WieldingType.RightHanded || wt == WieldingType.TwoHanded;

                if (hasLeft)
                {
                    _weaponMeleeGO1 = _character.CharacterRenderer.LoadWeapon(WeaponBone2.transform, WieldingType.LeftHanded, go, (wt == WieldingType.TwoHanded));
                    _character.CharacterRenderer.AddWeaponMaterial(_weaponMeleeGO1);
                    // Stays hidden until SetWeaponOnCharacter picks the active set.
                    _weaponMeleeGO1.gameObject.SetActive(false);
                }
                if (hasRight)
                {
                    _weaponMeleeGO2 = _character.CharacterRenderer.LoadWeapon(WeaponBone1.transform, WieldingType.RightHanded, go, (wt == WieldingType.TwoHanded));
                    _character.CharacterRenderer.AddWeaponMaterial(_weaponMeleeGO2);
                    _weaponMeleeGO2.gameObject.SetActive(false);
                }
            }
        }

        // Ranged
        WeaponType rw = _character.Character.GearSetController.RangedWeaponType;
        // The ranged weapon follows the same hand rules as the melee one and fills the
        // _weaponRange fields.
        if (rw != null)
        {
            GearVisual go = _character.Character.GearSetController.RangedGearVisual;
            if (go != null)
            {
                WieldingType wt = rw.WieldingType;
                bool hasLeft = wt == WieldingType.LeftHanded || wt == WieldingType.TwoHanded;
                bool hasRight = wt == WieldingType.RightHanded || wt == WieldingType.TwoHanded;

                if (hasLeft)
                {
                    _weaponRangeGO1 = _character.CharacterRenderer.LoadWeapon(WeaponBone2.transform, WieldingType.LeftHanded, go, (wt == WieldingType.TwoHanded));
                    _character.CharacterRenderer.AddWeaponMaterial(_weaponRangeGO1);
                    _weaponRangeGO1.gameObject.SetActive(false);
                }
                if (hasRight)
                {
                    _weaponRangeGO2 = _character.CharacterRenderer.LoadWeapon(WeaponBone1.transform, WieldingType.RightHanded, go, (wt == WieldingType.TwoHanded));
                    _character.CharacterRenderer.AddWeaponMaterial(_weaponRangeGO2);
                    _weaponRangeGO2.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Called by outside code after Awake; every later method depends on the _character reference
    /// and the sequences set up here.
    /// </summary>
    public void Init()
    {
        _character  = GetComponent<CharacterComponent>();

        LoadWeapons();

        // OnHealthChanged rebuilds the "_death" id from this same string, so it must not change
        // after Init.
        SequenceID  = this.GetHashCode().ToString();

        // To avoid all character doing his idle anim at the same time
        float randomStart = Random.value * 5f;
        if (_character.IsReinforcement)
        {
            // The third argument is a normalized time from 0 to 5, so each character starts at a
            // different point of its looping idle.
            CharacterAnimator.Play(_reinforcementIdle, 0, randomStart);
        }
        else
        {
            CharacterAnimator.Play(_idleRoot, 0, randomStart);
        }

        // The first idle reroll in Update comes after 8 to 13 seconds; for example, randomStart
        // 2.5 gives a countdown of 10.5.
        CharacterAnimator.SetFloat(_paramRandomTime, randomStart + 8f);

        // OnDestroy removes this handler.
        _character.CharacterHealthChangedEvent += OnHealthChanged;

        // Enregistrement de callback pour l'animation Death
        string id = SequenceID + "_death";
        _sequenceManager.CreateSequence(id, false);
        // SequenceAnimDeath runs at the sequence start and again on "DeathEndOfAnim", and branches
        // on which trigger fired.
        _sequenceManager.AddActionToSequence(id, Sequence.TRIGGER_START, SequenceAnimDeath, null);
        _sequenceManager.AddActionToSequence(id, "DeathEndOfAnim", SequenceAnimDeath, null);

        id = SequenceID + "_defence";
        _sequenceManager.CreateSequence(id, false);
        // Only the start trigger is bound, so each defence sequence calls SequenceAnimDefence
        // once.
        _sequenceManager.AddActionToSequence(id, Sequence.TRIGGER_START, SequenceAnimDefence, null);

        id = SequenceID + "_switchWeapon";
        _sequenceManager.CreateSequence(id, false);
        _sequenceManager.AddActionToSequence(id, Sequence.TRIGGER_START, SequenceAnimSwitchWeapon, null);
        // The handler ignores the start call and swaps models only on the "SwitchWeapon" animation
        // event.
        _sequenceManager.AddActionToSequence(id, "SwitchWeapon", SequenceAnimSwitchWeapon, null);

        // The starting weapon comes from the character data, and SetWeaponOnCharacter shows it
        // right away.
        _inMelee = !_character.Character.StartWithRangedWeapon;
        SetWeaponOnCharacter();
    }

    void OnDestroy()
    {
        // Removes the handler added in Init.
        _character.CharacterHealthChangedEvent -= OnHealthChanged;
    }

    /// <summary>
    /// ParamRandomTime works as a countdown in seconds stored in the Animator itself.
    /// </summary>
    public void Update()
    {
        float newRandomTime = Random.value * 5f + 8f;
        float curRandomTime = 0f;
        curRandomTime = CharacterAnimator.GetFloat(_paramRandomTime);
        // When the countdown is used up, it restarts at 8 to 13 seconds and ParamIdleVariation
        // becomes 0 or 1, since the integer Random.Range excludes its maximum.
        if (curRandomTime <= 0f)
        {
            CharacterAnimator.SetFloat(_paramRandomTime, newRandomTime);
            CharacterAnimator.SetFloat(_paramIdleVariation, Random.Range(0, 2));
        }
        else
        {
            // Otherwise it goes down by the frame time.
            CharacterAnimator.SetFloat(_paramRandomTime, curRandomTime - Time.deltaTime);
        }

        // This tests the value read before this frame's change, so TriggerGotoRoot is cleared on
        // the frame the countdown crosses zero and again on the reroll frame. For example, 0.01
        // with a 0.016 frame stores -0.006 and clears the trigger; the next frame reads -0.006,
        // rerolls and clears it again.
        if (curRandomTime - Time.deltaTime < 0f)
        {
            ResetTrigger(_triggerGotoRoot);
        }
    }

    /// <summary>
    /// Only layer 0 is checked; OnHealthChanged uses this to play hurt feedback just while the
    /// character idles.
    /// </summary>
    public bool IsInRootAnim()
    {
        return CharacterAnimator.GetCurrentAnimatorStateInfo(0).nameHash == _idleRoot ||
               CharacterAnimator.GetCurrentAnimatorStateInfo(0).nameHash == _idleWait;
    }

    public bool IsInActionIdleAnim()
    {
        return CharacterAnimator.GetCurrentAnimatorStateInfo(0).nameHash == _actionIdle;
    }

    public bool IsInSpecialIdleAnim()
    {
        return CharacterAnimator.GetCurrentAnimatorStateInfo(0).nameHash == _specialIdle;
    }

    /// <summary>
    /// animId must be a layer-qualified hash like the ones above, or it never matches.
    /// </summary>
    public bool IsInAnimStateByHash(int animId)
    {
        return CharacterAnimator.GetCurrentAnimatorStateInfo(0).nameHash == animId;
    }

    /// <summary>
    /// This wrapper and the ones below pass hashed ids straight to the Animator, so other code can
    /// drive it without holding the Animator reference.
    /// </summary>
    public void Play(int animId)
    {
        CharacterAnimator.Play(animId);
    }

    public void SetFloat(int paramId, float value)
    {
        CharacterAnimator.SetFloat(paramId, value);
    }

    public void SetInteger(int paramId, int value)
    {
        CharacterAnimator.SetInteger(paramId, value);
    }

    public void SetBool(int paramId, bool value)
    {
        CharacterAnimator.SetBool(paramId, value);
    }

    public void SetTrigger(int paramId)
    {
        CharacterAnimator.SetTrigger(paramId);
    }

    public void ResetTrigger(int paramId)
    {
        CharacterAnimator.ResetTrigger(paramId);
    }

    /// <summary>
    /// Only records the choice and reports whether it changed; for example, _inMelee true and melee
    /// false returns true. The models change only when SetWeaponOnCharacter runs next.
    /// </summary>
    public bool SetWeaponType(bool melee)
    {
        bool weaponSwitched = (melee != _inMelee);
        _inMelee = melee;
        return weaponSwitched;
    }

    public void SetWeaponOnCharacter()
    {
        // Both bones must exist, or the visible weapons and ParamCurrentWeapon stay as they were.
        if (WeaponBone1 == null || WeaponBone2 == null)
            return;

        // Hiding all four models first leaves just one weapon set visible.
        RemoveWeaponOnCharacter();

        if (_inMelee)
        {
            if (_weaponMeleeGO1 != null)
                _weaponMeleeGO1.gameObject.SetActive(true);
            if (_weaponMeleeGO2 != null)
                _weaponMeleeGO2.gameObject.SetActive(true);
        }
        else
        {
            if (_weaponRangeGO1 != null)
                _weaponRangeGO1.gameObject.SetActive(true);
            if (_weaponRangeGO2 != null)
                _weaponRangeGO2.gameObject.SetActive(true);
        }

        if (!_inMelee)
        {
            SetFloat(_paramCurrentWeapon, 2f);
        }
        else
        {
            SetFloat(_paramCurrentWeapon, 1f);
        }

        // Clears any TriggerSwitchWeapon the Animator has not used yet, so it cannot start the
        // switch animation again after the swap.
        ResetTrigger(_triggerSwitchWeapon);
    }

    public void RemoveWeaponOnCharacter()
    {
        if (_weaponMeleeGO1 != null)
            _weaponMeleeGO1.gameObject.SetActive(false);
        if (_weaponMeleeGO2 != null)
            _weaponMeleeGO2.gameObject.SetActive(false);
        if (_weaponRangeGO1 != null)
            _weaponRangeGO1.gameObject.SetActive(false);
        if (_weaponRangeGO2 != null)
            _weaponRangeGO2.gameObject.SetActive(false);
    }

    /// <summary>
    /// The size of the change is not used. A defeated character starts the death sequence;
    /// otherwise hurt feedback plays only in the root idle states, and hits during other states
    /// change nothing here.
    /// </summary>
    void OnHealthChanged(int healthPtsChange)
    {
        if (_character.IsDefeated())
        {
            _sequenceManager.StartSequence(SequenceID + "_death");
        }
        else if (IsInRootAnim())
        {
            SetBool(_paramHurt, true);

            // Genders other than these three set ParamHurt but play no sound.
            if (_character.Character.Profile.Gender == Gender.Male)
            {
                Lorrorio.SabersEdge.Events.SFXEvent evt = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFX3DSound, "Hit_male", transform, 1f);
                evt.SendSFXEvent();
            } else if (_character.Character.Profile.Gender == Gender.Female)
            {
                Lorrorio.SabersEdge.Events.SFXEvent evt = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFX3DSound, "Hit_female", transform, 1f);
                evt.SendSFXEvent();
            } else if (_character.Character.Profile.Gender == Gender.EmpireBoss)
            {
                Lorrorio.SabersEdge.Events.SFXEvent evt = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFX3DSound, "Hit_empire_boss", transform, 1f);
                evt.SendSFXEvent();
            }
        }
    }

    /// <summary>
    /// Fires the same TriggerDeath used when dying; where it leads depends on the Animator's
    /// current state.
    /// </summary>
    public void Revive()
    {
        SetTrigger(_triggerDeath);
    }

    // PARTICLES ATTACK
    public void SequenceAnimMeteor(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        // Acts only on the "SpecialAttackParticles" trigger; SequenceAnimLocust below does the
        // same.
        if (triggerInfo.Trigger == "SpecialAttackParticles")
            _character.SpecialCastVFX();
    }

    public void SequenceAnimLocust(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        if (triggerInfo.Trigger == "SpecialAttackParticles")
            _character.SpecialCastVFX();
    }

    /// <summary>
    /// paramObject[0] picks the effect. An ETileTypeId plays the cast VFX. The string "Level"
    /// expects at least four elements: a boxed int level, an object whose ToString is "WeaponType",
    /// and the WeaponType itself. For example, {"Level", 3, "WeaponType", weapon} calls
    /// AttackParticleAttack(3, weapon). Any other string plays the cast VFX.
    /// </summary>
    public void SequenceAnimAttackParticles(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        if(paramObject != null && paramObject[0] != null)
        {
            if (paramObject[0].GetType() == typeof(ETileTypeId))
                _character.SpecialCastVFX();
            else if (paramObject[0] is string)
            {
                var rarity = paramObject[0] as string;

                if(rarity == "Level")
                {
                    if(paramObject[1] != null)
                    {
                        // A direct unbox, so the element must be a boxed int, not another numeric
                        // type.
                        int level = (int)paramObject[1];
                        if(paramObject[2] != null && paramObject[2].ToString() == "WeaponType" )
                        {
                            if(paramObject[3] != null)
                            {
                                WeaponType wpType = paramObject[3] as WeaponType;
                                _character.AttackParticleAttack(level, wpType);
                            }
                        }
                    }

                }
                else
                    _character.SpecialCastVFX();
            }
        }

    }

    /// <summary>
    /// Uses the same layout as SequenceAnimAttackParticles, but routes to the target-side effects.
    /// A string other than "Level" is read as a tile id: "5" plays
    /// SpecialTargetVFX((ETileTypeId)5), and a string that is not a number plays nothing.
    /// </summary>
    public void SequenceAnimHitParticles(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        if (paramObject != null && paramObject[0] != null)
        {
            if (paramObject[0].GetType() == typeof(ETileTypeId))
                _character.SpecialTargetVFX((ETileTypeId)paramObject[0]);
            else if (paramObject[0] is string)
            {
                var rarity = paramObject[0] as string;

                if (rarity == "Level")
                {
                    if (paramObject[1] != null)
                    {
                        int level = (int)paramObject[1];
                        if (paramObject[2] != null && paramObject[2].ToString() == "WeaponType")
                        {
                            if (paramObject[3] != null)
                            {
                                WeaponType wpType = paramObject[3] as WeaponType;
                                _character.AttackParticleHit(level, wpType);
                            }
                        }
                    }
                }
                else
                {
                    int tileId = 0;
                    if(!string.IsNullOrEmpty(rarity) && int.TryParse(rarity, out tileId))
                        _character.SpecialTargetVFX((ETileTypeId)tileId);
                }
            }
        }
    }

    public void SequenceAnimHit(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {

    }

    /// <summary>
    /// At the start it tells the character that death began, fires TriggerDeath and sets ParamHurt;
    /// when "DeathEndOfAnim" fires, it marks the character defeated.
    /// </summary>
    public void SequenceAnimDeath(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        if (triggerInfo.Trigger == "DeathEndOfAnim")
        {
            _character.Defeated();
        }
        else
        {
            _character.DeathTriggered();

            SetTrigger(_triggerDeath);
            SetBool(_paramHurt, true);
        }
    }

    /// <summary>
    /// The first call spawns the pooled defence prefab under this character with a zero local
    /// position and rotation, and does not fire a trigger. Later calls, while that instance still
    /// exists, fire the build-up trigger on it.
    /// </summary>
    public void SequenceAnimDefence(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        if (_defenseAnimator == null) {
            Transform defenseVFX    = PathologicalGames.PoolManager.Pools[Pools.VFXSpecial].Spawn(Props.Defense_prefab);
            defenseVFX.parent       = this.transform;
            defenseVFX.localPosition    = Vector3.zero;
            defenseVFX.localEulerAngles = Vector3.zero;
            // TriggerEndOfDefense despawns this Animator's parent, so the Animator must sit
            // directly under the spawned prefab root.
            _defenseAnimator        = defenseVFX.gameObject.GetComponentInChildren<Animator>();
        } else {
            _defenseAnimator.SetTrigger(_trigger_DefenseBuildUp);
        }
    }

    /// <summary>
    /// Needs a spawned defence, meaning a call after SequenceAnimDefence and before
    /// TriggerEndOfDefense, because _defenseAnimator is used without a check.
    /// </summary>
    public void TriggerDefenseHit( bool penetrates = false ) {
        _defenseAnimator.SetTrigger( penetrates ? _trigger_DefensePenetratingHit : _trigger_DefenseHit);
    }

    public void TriggerEndOfDefense() {
        if (_defenseAnimator != null) {
            _defenseAnimator.SetTrigger(_trigger_DefenseFadeOut);
            // Delaying the despawn for the transition to kick in.
            PathologicalGames.PoolManager.Pools[Pools.VFXSpecial].Despawn(_defenseAnimator.transform.parent, 5f);
            // Clearing the field makes the next defence sequence spawn a new instance instead of
            // reusing the one that is fading out.
            _defenseAnimator = null;
            
        }
    }

    //heal
    public void SequenceAnimHealing(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        // Caster side of the heal; SequenceAnimHealed plays the SPECIAL_HEAL effect on the target.
        _character.SpecialCastVFX();
    }

    public void SequenceAnimHealed(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        _character.SpecialTargetVFX(ETileTypeId.SPECIAL_HEAL);
    }

    public void SequenceAnimBlessing(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        _character.SpecialCastVFX();
    }

    public void SequenceAnimBlessed(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        _character.SpecialTargetVFX(ETileTypeId.SPECIAL_BLESSING);
    }

    public void SequenceAnimInnerEying(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        _character.SpecialCastVFX();
    }

    public void SequenceAnimInnerEyed(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        // Plays the same target effect as SequenceAnimBlessed.
        _character.SpecialTargetVFX(ETileTypeId.SPECIAL_BLESSING);
    }

    /// <summary>
    /// Registered in Init for both the sequence start and the "SwitchWeapon" event; the start call
    /// does nothing.
    /// </summary>
    public void SequenceAnimSwitchWeapon(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        // Bug in animation where attaching/detaching the weapon causes an IK discontinuity.
        // To minimize that effect, we make the swap on a frame where the arm is outside of view.
        if (triggerInfo.Trigger == "SwitchWeapon")
            SetWeaponOnCharacter();
    }

    public void SetStunAnim(bool stun)
    {
        // ParamStatusEffect is 1 while stunned and 0 otherwise.
        SetFloat(_paramStatusEffect, stun ? 1f : 0f);
    }

    public void TriggerVictory()
    {
        // Ends any active defence effect first, so its fade-out and delayed despawn run while the
        // victory animation plays.
        TriggerEndOfDefense();
        CharacterAnimator.SetTrigger(_triggerVictory);
    }
}
