using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;
using System.Collections;
using UnityEngine;

/// <summary>
/// This component handles the endgame unique reward step
/// </summary>
public class UIEndGameUniqueRewardComponent : MonoBehaviour
{
    #region Members

    /// <summary>
    /// Reward UI Component
    /// </summary>
    [SerializeField]
    private UIRewardComponent _rewardComponent;

    /// <summary>
    /// Animator
    /// </summary>
    [SerializeField]
    private Animator _animator;

    /// <summary>
    /// Reward animation task
    /// </summary>
    private Task _task;

    /// <summary>
    /// Reference to the reward component
    /// </summary>
    private UIRewardComponent _rewardView;

    /// <summary>
    /// Reference to the endgame victory unique reward step component
    /// </summary>
    private UIEndGameVictoryUniqueRewardStep _uniqueRewardStep;

    #endregion

    #region Methods

    /// <summary>
    /// Initializes the component vars
    /// </summary>
    /// <param name="rewardView">Reward UI component</param>
    /// <param name="uniqueRewardStep">Page with the unique reward</param>
    public void Init(UIRewardComponent rewardView, UIEndGameVictoryUniqueRewardStep uniqueRewardStep)
    {
        _rewardView = rewardView;
        _uniqueRewardStep = uniqueRewardStep;
    }

    /// <summary>
    /// Starts the anim
    /// </summary>
    public void StartAnim()
    {
        _animator.SetTrigger("Start");
        // The bool argument to Task is passed as true, the same way as every other Task started in
        // these files.
        _task = new Task(Execute(), true);
    }

    /// <summary>
    /// Skips the anim and marks the reward as done
    /// </summary>
    public void SkipToEnd()
    {
        _animator.SetTrigger("Skip");

        if (_task != null)
        {
            _task.Stop();
        }

        // RewardDone is called on skip even if the coroutine already called it, so the step may
        // get it twice.
        _uniqueRewardStep.RewardDone();
    }

    /// <summary>
    /// Hooked from an animation event on the reward's level-up clip.
    /// </summary>
    public void PlayLevelUpSFX()
    {
        var sfx = new SFXEvent(SFXEventType.SFXNormalSound, VictoryAudio.SFX_CharacterLevel);
        sfx.SendSFXEvent();
    }

    #endregion

    #region Private & Protected Methods

    private IEnumerator Execute()
    {
        // Waits one frame before RewardDone, so the Animator's "Start" trigger is processed first.
        yield return null;

        _uniqueRewardStep.RewardDone();
    }

    #endregion
}
