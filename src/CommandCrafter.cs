/*
 * Builds command groups from player actions: a matched combo, a move, a skipped turn,
 * reinforcements and exotic tiles. Each connection in a combo becomes one command, chosen first by
 * whether the combo has a target, then by the tile's ability type and tile type id. Offensive
 * commands get a chain length from the connection's force. The group is sequential unless it holds
 * a faction command. Attack and focus statistics go to DataTracker only when the current player is
 * not AI.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class CommandCrafter
{
	public CommandCrafter()
	{
	}

	public CommandGroup CreateCommands(ComboInfo comboInfo)
	{
		CommandGroup commandGroup = new CommandGroup();
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		StageManager stageManager = gameplayManager.StageManager;

		// True when the combo has more than one connection; every connection is then flagged as a
		// combo.
		bool connectionsCount = comboInfo.Connections.Count > 1;

		bool isSequential = true;
		// Only the first faction command in a combo gets true here; each later one gets false.
		bool isFirstWithForce = true;
		foreach (ConnectionInfo info in comboInfo.Connections)
		{
			// Choose an attack command to add to group
			if (!comboInfo.HasTarget)
			{
				// Without a target, every connection becomes a TileClearingCommand and the group
				// stays sequential.
				commandGroup.AddCommand (new TileClearingCommand (info));
			}
			else
			{
				// A focus chain needs all three: the combo's FocusChain flag, a focus skill on the
				// tile's skill, and that focus unlocked at the character's level.
				bool focusChain = comboInfo.FocusChain && info.Type.Skill.HasFocusSkill () && info.Type.Skill.IsFocusUnlocked (info.CharacterComponent.Character.Level);
				// Set before the commands are built, because the BaseCommand constructor copies
				// IsCombo and ComboBonus from the info.
				info.IsCombo = connectionsCount;
				info.ComboBonus = comboInfo.ComboBonus;
				switch (info.Type.AbilityType)
				{
				case AbilityType.Faction:
					commandGroup.AddCommand (new FactionCommand (info, focusChain, isFirstWithForce));
					isFirstWithForce = false;
					// Any faction command makes the whole group non-sequential.
					isSequential = false;
					break;
				case AbilityType.AttackMelee:
					// The animator's weapon type is set before the command is crafted: true for
					// melee, false for ranged.
					info.CharacterComponent.CharacterAnimator.SetWeaponType (true);
					commandGroup.AddCommand (CraftOffensiveCommand (info, focusChain));
					break;
				case AbilityType.AttackRanged:
					info.CharacterComponent.CharacterAnimator.SetWeaponType (false);
					commandGroup.AddCommand (CraftOffensiveCommand (info, focusChain));
					break;
				case AbilityType.Special:
					commandGroup.AddCommand (CraftOffensiveCommand (info, focusChain));
					break;
				}

				// Ability types not matched by the switch add no command, yet still reach these
				// statistics calls.
				if (!stageManager.PlayerManager.IsCurrentPlayerAI)
				{
					DataTracker.Instance.OnAttack (info.Type.AbilityType == AbilityType.AttackMelee);
				}

				if( focusChain && !stageManager.PlayerManager.IsCurrentPlayerAI)
				{
					DataTracker.Instance.OnFocusAction(info.Type);
				}
			}
		}

		commandGroup.IsSequential = isSequential;
		return commandGroup;
	}

	public CommandGroup CraftMoveCommands(CharacterComponent character, EDirection direction)
	{
		CommandGroup commandGroup = new CommandGroup();

		commandGroup.AddCommand(new MoveCommand(character, direction));

		return commandGroup;
	}

	public CommandGroup CraftMoveCommands(CharacterComponent character, BoardCell targetCell)
	{
		CommandGroup commandGroup = new CommandGroup();

		commandGroup.AddCommand(new MoveCommand(character, targetCell));

		return commandGroup;
	}

	public ReinforcementJoinCommand CraftReinforcementJoinCommand(CharacterComponent charComp)
	{
		return new ReinforcementJoinCommand(charComp);
	}

	public ReinforcementDismissCommand CraftReinforcementDismissCommand(CharacterComponent charComp)
	{
		return new ReinforcementDismissCommand(charComp);
	}

	/// <summary>
	/// value is passed only to the stones and doubloons commands.
	/// </summary>
	public BaseExoticCommand CraftExoticCommand(CharacterComponent charComp, ETileTypeId type, int value)
	{
		switch (type)
		{
			case ETileTypeId.EXOTIC_EXTRA_ACTION:
				return new ExtraActionCommand(charComp);

			case ETileTypeId.EXOTIC_EXTRA_STONES:
				return new ExtraStonesCommand(charComp, value);
			
			case ETileTypeId.EXOTIC_EXTRA_DOUBLOONS:
				return new ExtraDoubloonsCommand(charComp, value);
			
			case ETileTypeId.EXOTIC_HEALING_POTION:
				return new HealingPotionCommand(charComp);

			case ETileTypeId.EXOTIC_XENOLITH:
				return new ExoticXenolithCommand(charComp);

			default:
				// Unknown exotic types log an error and return null, so the caller receives no
				// command.
				Debug.LogError("This exotic tile type doesn't have an associated command.");
				return null;
		}
	}

	public CommandGroup SkipTurn()
	{
		CommandGroup commandGroup = new CommandGroup();

		// The skip command is given no character.
		commandGroup.AddCommand(new SkipTurnCommand(null));

		return commandGroup;
	}

	public static BaseCommand CraftOffensiveCommand(ConnectionInfo info, bool focusChain)
	{
		int chainLenth = 1;
		// Force3 is checked first, so a force at or above both thresholds gives 3. With thresholds
		// of 4 and 6, force 5 gives 2 and force 3 gives 1.
		if (info.Force >= DataManager.Instance.GameConfiguration.CommandConfiguration.ChainLengthForce3)
		{
			chainLenth = 3;
		}
		else if (info.Force >= DataManager.Instance.GameConfiguration.CommandConfiguration.ChainLengthForce2)
		{
			chainLenth = 2;
		}

		switch (info.Type.TypeId)
		{
			// Melee attacks
			case ETileTypeId.ATTACK_AXE:
			case ETileTypeId.ATTACK_GLOVES:
			case ETileTypeId.ATTACK_POLEARM:
			case ETileTypeId.ATTACK_SWORD:
			case ETileTypeId.ATTACK_MACE:
				return new AttackMeleeCommand(info, chainLenth, focusChain);

			case ETileTypeId.ATTACK_EMPIRE_BOSS_MELEE:
				return new AttackEmpireBossMeleeCommand(info, chainLenth, focusChain);

			// Ranged attacks
			case ETileTypeId.ATTACK_BOMB:
			case ETileTypeId.ATTACK_PISTOL:
			case ETileTypeId.ATTACK_RIFLE:
			case ETileTypeId.ATTACK_STAFF:
			case ETileTypeId.ATTACK_STEAM_GUN:
			case ETileTypeId.ATTACK_BOW:
				return new AttackRangedCommand(info, chainLenth, focusChain);
				
			case ETileTypeId.ATTACK_EMPIRE_BOSS_RANGE:
				return new AttackEmpireBossRangedCommand(info, chainLenth, focusChain);

			// Special attacks
			case ETileTypeId.SPECIAL_BLESSING:
				// Special commands take no chain length.
				return new BlessingCommand(info, focusChain);
			
			case ETileTypeId.SPECIAL_HEAL:
				return new HealCommand(info, focusChain);

			case ETileTypeId.SPECIAL_RUM_HEALING:
				return new RumHealingCommand(info, focusChain);

			case ETileTypeId.SPECIAL_INNER_EYE:
				return new InnerEyeCommand(info, focusChain);

			case ETileTypeId.SPECIAL_EMPIRE_BOSS_GEAR:
				return new MegaDefenceCommand(info, focusChain);

			case ETileTypeId.SPECIAL_LOCUST:
				return new LocustCommand(info, focusChain);

			case ETileTypeId.SPECIAL_METEOR:
				return new MeteorCommand(info, focusChain);

			case ETileTypeId.SPECIAL_BARREL:
				return new BarrelCommand(info, focusChain);

			case ETileTypeId.SPECIAL_CANNON:
				return new CannonCommand(info, focusChain);

			case ETileTypeId.SPECIAL_AIR_STRIKE:
				return new AirStrikeCommand(info, focusChain);

			case ETileTypeId.SPECIAL_RALLY:
				return new RallyCommand(info, focusChain);

			case ETileTypeId.SPECIAL_SHOCKWAVE:
				return new ShockwaveCommand(info, focusChain);

			case ETileTypeId.SPECIAL_BACKSTAB:
				return new BackstabCommand(info, focusChain);

			case ETileTypeId.SPECIAL_GRAPE_SHOT:
				return new GrapeShotCommand(info, focusChain);

			case ETileTypeId.SPECIAL_ZAP_GRENADE:
				return new ZapGrenadeCommand(info, focusChain);

			case ETileTypeId.SPECIAL_TELEPORTING_STRIKE:
				return new TeleportingStrikeCommand(info, focusChain);

			case ETileTypeId.SPECIAL_WHIRLWIND:
				return new WhirlwindCommand(info, focusChain);

            case ETileTypeId.SPECIAL_LIFE_DRAIN:
                return new LifeDrainCommand(info, focusChain);

            case ETileTypeId.SPECIAL_TOXIC_GAS:
                return new ToxicGasCommand(info, focusChain);

            case ETileTypeId.SPECIAL_BATTLE_CRY:
                return new BattleCryCommand(info, focusChain);

            case ETileTypeId.SPECIAL_DART_PISTOL:
                return new DartPistolCommand(info, focusChain);

            case ETileTypeId.SPECIAL_GROUND_POUND:
                return new GroundPoundCommand(info, focusChain);

            case ETileTypeId.SPECIAL_THORNS:
                return new ThornsCommand(info, focusChain);

            default:
				// Any other tile type id falls back to a melee attack with the computed chain
				// length.
				return new AttackMeleeCommand(info, chainLenth, focusChain);
		}
	}
}
