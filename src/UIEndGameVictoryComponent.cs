using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles the victory screen's animations and user inputs
/// </summary>
public class UIEndGameVictoryComponent : MonoBehaviour
{
	#region Nested Types

	/// <summary>
	/// Snapshot of a unit's pre-match level and XP, used to replay the XP gain on its cameo.
	/// </summary>
	public class VictoryCharacterInfos
	{
		public Character Character;
		public int PreviousLevel;
		public int PreviousXpForNextLevel;
        public bool IsCrewMember;
	}

	/// <summary>
	/// Step of the victory sequence
	/// </summary>
	private enum VictoryStepId
	{
		Reputation, //Shows star and rep
        MultiplayerRewards,
		Experience, //Shows XP
		UniqueRewards, //Shows rewards
		Finished,
	}

	#endregion

	#region Members

	/// <summary>
	/// Root of the whole rating block, always enabled
	/// </summary>
	[SerializeField]
	protected GameObject _ratingRoot;

	/// <summary>
	/// Root of the reputation (stars and tag box with value) component, only enabled during the corresponding UI Step
	/// </summary>
	[SerializeField]
	protected GameObject _reputationRoot;

	/// <summary>
	/// Platform rewards root GameObject
	/// </summary>
	[SerializeField]
	protected GameObject _rewardRoot;

	/// <summary>
	/// Experience root GameObject
	/// </summary>
	[SerializeField]
	protected GameObject _experienceRoot;

	/// <summary>
	/// Gear, cardus, relics root GameObject
	/// </summary>
	[SerializeField]
	protected GameObject _uniqueRewardsRoot;

    /// <summary>
    /// Multiplayer root GameObject
    /// </summary>
    [SerializeField]
    protected GameObject _multiplayerRoot;

	/// <summary>
	/// Victory reputation step
	/// </summary>
	[SerializeField]
	private UIEndGameVictoryReputationStep _reputationStep;

	/// <summary>
	/// Victory experience step
	/// </summary>
	[SerializeField]
	private UIEndGameVictoryExperienceStep _experienceStep;

	/// <summary>
	/// Victory reward step
	/// </summary>
	[SerializeField]
	private UIEndGameVictoryUniqueRewardStep _uniqueRewardStep;

	/// <summary>
	/// Multiplayer rewards step
	/// </summary>
	[SerializeField]
	private UIEndGameMultiplayerRewardsStep _multiplayerStep;

    /// <summary>
    /// Background popup sprite
    /// </summary>
    [SerializeField]
    [Header( "Popup Sizes" )]
    private UISprite _bgPopup;

    /// <summary>
    /// Height of the popup with no rewards
    /// </summary>
    [SerializeField]
    private int _noRewardsHeight;

    /// <summary>
    /// Height of the popup with 1 to 2 rewards
    /// </summary>
    [SerializeField]
    private int _twoRewardsHeight;

    /// <summary>
    /// Height of the popup with 3 or 4 rewards
    /// </summary>
    [SerializeField]
    private int _fourRewardsHeight;

	/// <summary>
	/// Current running animation step
	/// </summary>
	private UIEndGameStep _currentStep;

	/// <summary>
	/// Current step ID
	/// </summary>
	private VictoryStepId _currentStepId;

    /// <summary>
    /// Reputation reward
    /// </summary>
    private Reward _reputationReward;

    /// <summary>
    /// fight reward
    /// </summary>
    private Reward _fightReward;

    /// <summary>
    /// All match rewards together
    /// </summary>
    private RewardItem _uniqueRewards;

    /// <summary>
    /// true if victory screen is for multiplayer fight, false otherwise
    /// </summary>
    private bool _isMultiplayer;

    #endregion

	#region Methods

	/// <summary>
	/// Awake method
	/// </summary>
	private void Awake()
	{
		// All steps are initialised in Awake; SetVictoryInfos must run only after that.
		_reputationStep.Init(gameObject);
		_experienceStep.Init(gameObject);
		_uniqueRewardStep.Init(gameObject);
		_multiplayerStep.Init(gameObject);

		_ratingRoot.SetActive(true);
		_reputationRoot.SetActive(true);

		_rewardRoot.SetActive(false);
		_experienceRoot.SetActive(false);
		_uniqueRewardsRoot.SetActive(false);
        _multiplayerRoot.SetActive(false);
	}

    /// <summary>
    /// Update method, Called every frame
    /// </summary>
	private void Update()
	{
		// Call the current step's Update method, if existing
		if (_currentStep != null)
		{
			_currentStep.Update();
		}
	}


	/// <summary>
	/// Goes to the next step of the victory sequence
	/// </summary>
	private void NextStep()
	{
		// Determine the next step
		switch (_currentStepId)
		{
			case VictoryStepId.Reputation:
				Messenger.Default.Send<ReputationRewardShownEvent>(new ReputationRewardShownEvent());
                // Offline victories go to Experience and multiplayer victories go to
                // MultiplayerRewards. A single sequence never contains both.
                if (!_isMultiplayer)
                {
                    _currentStepId = VictoryStepId.Experience;
                }
                else
                {
                    _currentStepId = VictoryStepId.MultiplayerRewards;
                }
				break;
            case VictoryStepId.MultiplayerRewards:
			case VictoryStepId.Experience:
                // Both middle steps lead to unique rewards when any exist, and otherwise straight
                // to Finished.
                _currentStepId = GetRewardStep();
				break;
			case VictoryStepId.UniqueRewards:
				_currentStepId = VictoryStepId.Finished;
				break;
		}

		ExecuteCurrentStep();
	}

	/// <summary>
	/// Check if there are unique rewards to show
	/// </summary>
	/// <returns>The unique rewards step if there are unique rewards to show, the finished step otherwise.</returns>
	private VictoryStepId GetRewardStep()
	{
        // Relies on _uniqueRewards being set by SetVictoryInfos; calling this before then throws.
        if (_uniqueRewards.ItemCount > 0)
        {
            return VictoryStepId.UniqueRewards;
        }
        else
        {
            return _currentStepId = VictoryStepId.Finished;
        }
	}

	/// <summary>
	/// Prepares and updates everything for the current step
	/// </summary>
	private void ExecuteCurrentStep()
	{
		UpdateActiveRoots();
        // Height depends on _currentStepId, so it must be updated after the step id has changed
        // and before the step executes.
        UpdatePopupHeight();

		// Determine the current step
		switch (_currentStepId)
		{
			case VictoryStepId.Reputation:
				_currentStep = _reputationStep;
				break;
			case VictoryStepId.Experience:
                _currentStep = _experienceStep;
				break;
            case VictoryStepId.MultiplayerRewards:
                _currentStep = _multiplayerStep;
                break;
			case VictoryStepId.UniqueRewards:
				_currentStep = _uniqueRewardStep;
				break;
			default:
				_currentStep = null;
				break;
		}

		// Execute the step
		if (_currentStep != null)
		{
			// Execute runs once per step; Update then keeps ticking the step every frame until the
			// step is replaced.
			_currentStep.Execute();
		}
	}

	/// <summary>
	/// Updates the active Roots depending on the current step
	/// </summary>
	private void UpdateActiveRoots()
	{
		_ratingRoot.SetActive(true);

		_reputationRoot.SetActive(_currentStepId == VictoryStepId.Reputation);
        // During the reputation step, the reward panel appears only when a new rank was reached.
        _rewardRoot.SetActive((_currentStepId == VictoryStepId.Reputation && _reputationReward != null) || _currentStepId == VictoryStepId.Experience ||
            _currentStepId == VictoryStepId.MultiplayerRewards);
        _experienceRoot.SetActive(_currentStepId == VictoryStepId.Experience);
        _multiplayerRoot.SetActive(_currentStepId == VictoryStepId.MultiplayerRewards);
		_uniqueRewardsRoot.SetActive(_currentStepId == VictoryStepId.UniqueRewards);
	}

    /// <summary>
    /// Check the current step Id and update the popup depending on reward count
    /// </summary>
    private void UpdatePopupHeight()
    {
        int height = _noRewardsHeight;
        if (_currentStepId == VictoryStepId.Reputation && _reputationReward != null)
        {
            // More than two rewards uses the four-slot height. Zero to two rewards use the
            // two-slot height.
            height = _reputationReward.Count > 2 ? _fourRewardsHeight : _twoRewardsHeight;
        }
        else if (_currentStepId == VictoryStepId.Experience)
        {
            height = _fightReward.Count > 2 ? _fourRewardsHeight : _twoRewardsHeight;
        }
        else if (_currentStepId == VictoryStepId.MultiplayerRewards && _fightReward.Count > 0)
        {
            height = _fightReward.Count > 2 ? _fourRewardsHeight : _twoRewardsHeight;
        }

        _bgPopup.height = height;
    }

	/// <summary>
	/// Sets the characters and the Currency reward infos
	/// </summary>
    public void SetVictoryInfos(Lorrorio.SabersEdge.Player player, List<VictoryCharacterInfos> charactersInfos, PlayerEncounterRewardsInfo rewards, int rating, MultiplayerRewardsInfo multiplayerRewards)
	{
        _isMultiplayer = multiplayerRewards != null;
        _reputationStep.InitReputationValues(rewards.ReputationReward, player, rating);
        if (_isMultiplayer)
        {
            // Only the multiplayer step is initialised for multiplayer, so the Experience step
            // never runs in that case.
            _multiplayerStep.InitMultiplayerRewards(multiplayerRewards, rewards.FightRewardItem, rewards.BonusCurrency, true);
        }
        else
        {
            _experienceStep.InitExperienceValues(charactersInfos, rewards.FightRewardItem, rewards.BonusCurrency);
        }

        // Create fight reward
        Currency initialCurrency = rewards.FightRewardItem.Reward.Currency;
        // Copies the currency before BonusCurrency is added, so the bonus is not folded into the
        // FightRewardItem currency.
        _fightReward = new Reward(new Currency(initialCurrency.Doubloons, initialCurrency.Stones, initialCurrency.Energy, initialCurrency.CustomCurrencies),
            rewards.FightRewardItem.Reward.RewardGears, rewards.FightRewardItem.Reward.RewardCharacters);
        _fightReward.Currency += rewards.BonusCurrency;

        // Create unique rewards
        _uniqueRewards = rewards.FightRewardItem;

        // Handle victory rewards
		if (rewards.ReputationReward.NewRankRewardItem != null)
        {
            // The rank reward is added onto the FightRewardItem object itself (assigned above),
            // not onto a separate list.
            _uniqueRewards.Add(rewards.ReputationReward.NewRankRewardItem);
            _reputationReward = rewards.ReputationReward.NewRankRewardItem.Reward;
        }
		
		// Set up unique reward step
        if (_uniqueRewards.ItemCount > 0)
        {
            // The unique reward step is initialised only when there is something to show, matching
            // the check in GetRewardStep.
            _uniqueRewardStep.InitUniqueRewardValues(_uniqueRewards);
        }
	}

	/// <summary>
	/// Starts the victory sequence
	/// </summary>
	public void StartSequence()
	{
		// Must be called after SetVictoryInfos, since the first step reads the reputation values
		// and popup sizes.
		_currentStep = _reputationStep;
		_currentStepId = VictoryStepId.Reputation;

		ExecuteCurrentStep();
	}

	/// <summary>
	/// Checks if the _victoryStepId is set to Finished
	/// </summary>
	/// <returns>True if the _victoryStepId is set to Finished</returns>
	public bool IsFinished()
	{
		return _currentStepId == VictoryStepId.Finished;
	}

	/// <summary>
	/// Victory screen has been clicked
	/// </summary>
	public void OnClicked()
	{
		// This step has been completed
		if (_currentStep.Done)
		{
			// After Finished, _currentStep is null, so the caller must check IsFinished before
			// forwarding any more clicks.
			NextStep();
		}
		else
		{
			_currentStep.SkipToEnd();
		}
	}

	#endregion
}
