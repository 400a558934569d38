/*
 * Holds the optional limits and modifiers for one fight: an action cap, a time limit, banned
 * ability types for each side, permanent buffs and tile spawn settings. Initialize first copies
 * the tile settings from the gameplay configuration. It then lets each IFightRule of the fight
 * write its own limits into this object through the Set methods, and finally builds the rules
 * board from the resulting state. During play the owner calls Update each frame,
 * EndOfPlayerCharacterTurn after each player turn, and HasVictoryRuleFailed to test the limits. A
 * value of -1 in _maxPlayerActionsCount or _maxTime means that limit is not in use.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;

public class AdvancedFightRulesManager
{
    /// <summary>
    /// -1 means there is no action cap, and SetMaxPlayerActions replaces it.
    /// </summary>
    private int _maxPlayerActionsCount = -1;

    private int _playerActionsCount;

    /// <summary>
    /// -1 means there is no time limit. Elapsed time only builds up after SetGameStarted has been
    /// called.
    /// </summary>
    private float _maxTime = -1f;
    private float _gameElapsedTime;

	private bool _gameStarted;

    /// <summary>
    /// These lists may hold duplicates, which does no harm because the CanUse checks only test
    /// membership.
    /// </summary>
    private readonly List<AbilityType> _playerBannedAbilityTypes = new List<AbilityType>();
    private readonly List<AbilityType> _enemyBannedAbilityTypes = new List<AbilityType>();

	private int _extraDoubloonsTileWeight;
	public int ExtraDoubloonsTileWeight { get { return _extraDoubloonsTileWeight; } set { _extraDoubloonsTileWeight = value; } }
	
	private int _extraStonesTileWeight;
	public int ExtraStonesTileWeight { get { return _extraStonesTileWeight; } set { _extraStonesTileWeight = value; } }
	
	private int _maxExtraDoubloonsTiles;
	public int MaxExtraDoubloonsTiles { get { return _maxExtraDoubloonsTiles; } set { _maxExtraDoubloonsTiles = value; } }
	
	private int _maxExtraStonesTiles;
	public int MaxExtraStonesTiles { get { return _maxExtraStonesTiles; } set { _maxExtraStonesTiles = value; } }
	
	private int _maxExoticTilesPerBoard;
	public int MaxExoticTilesPerBoard { get { return _maxExoticTilesPerBoard; } set { _maxExoticTilesPerBoard = value; } }
	
	private int _maxExoticTilesPerGame;
	public int MaxExoticTilesPerGame { get { return _maxExoticTilesPerGame; } set { _maxExoticTilesPerGame = value; } }
	
	private int _exoticTileWeightOverride;
	public int ExoticTileWeightOverride { get { return _exoticTileWeightOverride; } set { _exoticTileWeightOverride = value; } }

	/// <summary>
	/// Set by InitView, so any method that touches the board needs Initialize to have run first.
	/// </summary>
	private UIAdvancedRulesBoardComponent _rulesBoardComponent;

    /// <summary>
    /// Buffs listed on the rules board, kept apart from the per-character instances.
    /// </summary>
    private readonly List<Buff> _buffs = new List<Buff>();

    public void Initialize(AdvancedFightRules advancedFightRules)
    {
		// Load initial parameters
		_extraDoubloonsTileWeight = DataManager.Instance.GameConfiguration.GameplayConfiguration.ExtraDoubloonsTileWeight;
		_extraStonesTileWeight = DataManager.Instance.GameConfiguration.GameplayConfiguration.ExtraStonesTileWeight;
		_maxExtraDoubloonsTiles = DataManager.Instance.GameConfiguration.GameplayConfiguration.MaxExtraDoubloonsTiles;
		_maxExtraStonesTiles = DataManager.Instance.GameConfiguration.GameplayConfiguration.MaxExtraStonesTiles;
		_maxExoticTilesPerBoard = DataManager.Instance.GameConfiguration.GameplayConfiguration.MaxExoticTilesPerBoard;
		_maxExoticTilesPerGame = DataManager.Instance.GameConfiguration.GameplayConfiguration.MaxExoticTilesPerGame;
		// Always reset to -1 before the rules run, so only a rule's InitRule can give it another
		// value.
		_exoticTileWeightOverride = -1;

		// With null rules the fight keeps the configured tile values and has no limits, but the
		// board is still built.
		if(advancedFightRules != null)
		{
			foreach(IFightRule fightRule in advancedFightRules.FightRules)
			{
				fightRule.InitRule(this);
			}
		}

		// Runs after the rules so the board shows the timer, counter and buffs they set.
		InitView();
    }
	
	private void InitView()
	{
		_rulesBoardComponent = RegisterComponent.GetComponent<UIAdvancedRulesBoardComponent>("AdvancedRulesBoard");

		foreach (Buff buff in _buffs)
		{
			_rulesBoardComponent.AddBuff(buff);
		}
		
		// The timer and counter are added only when a rule replaced the -1 default.
		if (_maxTime != -1)
		{
			_rulesBoardComponent.AddTimer((int)_maxTime);
		}

		if (_maxPlayerActionsCount != -1)
		{
			_rulesBoardComponent.AddCounter(_maxPlayerActionsCount);
		}
		
		_rulesBoardComponent.Reposition();
	}

	public void HideView()
	{
		_rulesBoardComponent.Hide();
	}

    /// <summary>
    /// Counts a finished player turn and shows the new total. The check against the cap is done in
    /// HasVictoryRuleFailed.
    /// </summary>
    public void EndOfPlayerCharacterTurn()
    {
        _playerActionsCount++;
        _rulesBoardComponent.UpdateCounter(_playerActionsCount);
    }

	public void Update( float deltaTime )
	{
		// The clock stays frozen until SetGameStarted. Example: with a limit of 60 and 59.5
		// elapsed, the board shows (int)0.5 = 0; at 61.2 elapsed it shows -1, because the cast
		// truncates toward zero.
		if (_maxTime != -1f && _gameStarted)
		{
			_gameElapsedTime += deltaTime;
			_rulesBoardComponent.UpdateTimer((int)(_maxTime - _gameElapsedTime));
		}
	}

    /// <summary>
    /// The action rule fails as soon as the cap is reached, but the time rule fails only when the
    /// limit is strictly exceeded. With a cap of 5 it fails after the fifth turn (5 &gt;= 5); with
    /// a limit of 60 it still passes at exactly 60.0.
    /// </summary>
    public bool HasVictoryRuleFailed()
    {
        if (_maxPlayerActionsCount != -1 && _playerActionsCount >= _maxPlayerActionsCount)
        {
            return true;
        }

        if (_maxTime != -1f && _gameElapsedTime > _maxTime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns if the player can use the given ability, some banning rules might make it unavailable.
    /// </summary>
    public bool PlayerCanUseAbility(AbilityType ability)
    {
        return !_playerBannedAbilityTypes.Contains(ability);
    }

    /// <summary>
    /// Returns if the enemy can use the given ability, some banning rules might make it unavailable.
    /// </summary>
    public bool EnemyCanUseAbility(AbilityType ability)
    {
        return !_enemyBannedAbilityTypes.Contains(ability);
    }

	public void SetGameStarted()
	{
		// Start timing to complete the game
		_gameStarted = true;
	}

    public void SetMaxTime(int maxTime)
    {
        _maxTime = maxTime;
    }

    public void SetMaxPlayerActions(int maxPlayerActions)
    {
        _maxPlayerActionsCount = maxPlayerActions;
    }

    /// <summary>
    /// Gives each selected character its own permanent Buff instance, then keeps one ownerless
    /// instance for the board. InitView reads _buffs only once, so a buff must be added before that
    /// call to be listed.
    /// </summary>
    public void SetPermaBuff(BuffData buffdata, int buffLevel, bool applyToPlayer, bool applyToEnemy)
    {
        // Apply perma buff to all character in play
		var gm = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        if (applyToPlayer)
        {
            ApplyPermaBuffToCharacters(gm.StageManager.PlayerManager.PlayerCharacters, buffdata, buffLevel);
        }

        if (applyToEnemy)
        {
			ApplyPermaBuffToCharacters(gm.StageManager.PlayerManager.EnemyCharacters, buffdata, buffLevel);
        }

        // Add this buff to the list of buffs
        var buff = new Buff(buffdata);
        buff.Init(null, buffLevel);
        _buffs.Add(buff);
    }

    private void ApplyPermaBuffToCharacters(IEnumerable<CharacterComponent> characters, BuffData buffdata, int buffLevel)
    {
        foreach(CharacterComponent charComp in characters)
        {
            // Create a new instance for the character
            var buff = new Buff(buffdata);
            buff.Init(charComp, buffLevel);
            buff.SetAsPermanentBuff(true);
            charComp.BuffHandler.ApplyTrait(charComp, buff);
        }
    }

    /// <summary>
    /// Bans can only be added here, never removed. A type banned for both sides is added to both
    /// lists.
    /// </summary>
    public void SetBannedAbility(AbilityType abilityType, bool applyToPlayer, bool applyToEnemy)
    {
        if (applyToPlayer)
        {
            _playerBannedAbilityTypes.Add(abilityType);
        }

        if (applyToEnemy)
        {
            _enemyBannedAbilityTypes.Add(abilityType);
        }
    }
}
