/*
 * Resolves which board cells an ability can hit and keeps the current target for each side.
 * GetTargetCellList turns a targeting type into cells relative to the acting character's side,
 * HasTarget builds on it and enforces taunt-style forced targets, and the PlayerTarget and
 * EnemyTarget properties redirect selection to a random forced target while one is alive. Forced
 * targets last until ResetForcedTargetsForTurn clears them, which the speed-update stage does each
 * turn.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;
using Color = UnityEngine.Color;
using Object = UnityEngine.Object;

public class TargetController {
    private readonly Board _gameBoard;

    private CharacterComponent _playerTarget;
    private CharacterComponent _enemyTarget;
    /// <summary>
    /// Raw list; reads go through ForcedTargets, which drops null and defeated entries.
    /// </summary>
    private List<CharacterComponent> _forcedTargets = new List<CharacterComponent>();

    public TargetController() {
        // Requires an object tagged Board carrying a Board component when the controller is built.
        _gameBoard = GameObject.FindGameObjectWithTag("Board").GetComponent<Board>();
    }

    /// <summary>
    /// Sides are relative to the origin: for an AI origin, allies are the enemy characters and
    /// enemies are the player characters. Returns an empty list when the cell holds no character;
    /// defeated characters are left out and characters without a board cell are dropped.
    /// </summary>
    public List<BoardCell> GetTargetCellList(BoardCell startingCell, TargetingType targetingType, CharacterComponent attackingEnemy = null) {
        var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        var stageManager = gameplayManager.StageManager;

        var originCharacter = startingCell != null ? startingCell.Content as CharacterComponent : null;
        var list = new List<BoardCell>();

        if (originCharacter == null) {
            return list;
        }

        // An explicit attackingEnemy overrides the stored target; otherwise AI origins use
        // EnemyTarget and player origins PlayerTarget, whose getter may pick a new target.
        var target = attackingEnemy != null ? attackingEnemy : (originCharacter.IsAIPlayer ? EnemyTarget : PlayerTarget);

        var targetList = new List<CharacterComponent>();
        // A targeting type with no case here yields no cells.
        switch (targetingType) {
            case TargetingType.Self:
                targetList.Add(originCharacter);
                break;

            case TargetingType.AllAllies:
                if (originCharacter.IsAIPlayer) {
                    targetList.AddRange(stageManager.PlayerManager.EnemyCharacters.Where(p => !p.IsDefeated()));
                }
                else {
                    targetList.AddRange(stageManager.PlayerManager.PlayerCharacters.Where(p => !p.IsDefeated()));
                }
                break;

            case TargetingType.TargetedEnemy:
                // Without a current target, TargetedEnemy yields no cells.
                if (target != null) {
                    targetList.Add(target);
                }
                break;

            case TargetingType.AllEnemies:
                if (originCharacter.IsAIPlayer) {
                    targetList.AddRange(stageManager.PlayerManager.PlayerCharacters.Where(p => !p.IsDefeated()));
                }
                else {
                    targetList.AddRange(stageManager.PlayerManager.EnemyCharacters.Where(p => !p.IsDefeated()));
                }
                break;

            case TargetingType.AllAlliesButSelf:
                if (originCharacter.IsAIPlayer) {
                    targetList.AddRange(stageManager.PlayerManager.EnemyCharacters.Where(p => !p.IsDefeated() && p != originCharacter));
                }
                else {
                    targetList.AddRange(stageManager.PlayerManager.PlayerCharacters.Where(p => !p.IsDefeated() && p != originCharacter));
                }
                break;

            case TargetingType.AllEnemiesButTarget:
                if (originCharacter.IsAIPlayer) {
                    targetList.AddRange(stageManager.PlayerManager.PlayerCharacters.Where(p => !p.IsDefeated() && p != target));
                }
                else {
                    targetList.AddRange(stageManager.PlayerManager.EnemyCharacters.Where(p => !p.IsDefeated() && p != target));
                }
                break;
        }

        foreach (var character in targetList) {
            var boardcell = _gameBoard.GetCellByContent(character);
            if (boardcell != null) {
                list.Add(boardcell);
            }
        }

        return list;
    }

    /// <summary>
    /// True when a resolved cell holds a character the ability type may target. If an opposing
    /// character was seen and forced targets exist on the opposing side, one of them must also be
    /// in the list. Example: an ability aimed at a non-taunting enemy while another enemy taunts
    /// returns false.
    /// </summary>
    public bool HasTarget(BoardCell startingCell, TargetingType targetingType, AbilityType abilityType) {
        if (startingCell == null) {
            return false;
        }

        bool isEnemy = false;
        bool hasTarget = false;
        var list = GetTargetCellList(startingCell, targetingType);

        //First get if the target includes enemies
        foreach (var cell in list) {
            if (cell.Content != null && cell.Content is CharacterComponent) {
                var component = (CharacterComponent) cell.Content;
                // Sides are compared by the cells' player names; only cells scanned before the
                // loop breaks can set isEnemy.
                if (startingCell.PlayerName != cell.PlayerName) {
                    isEnemy = true;
                }

                if (component.BuffModifiers.CanBeTargetedByAbilityType(abilityType)) {
                    hasTarget = true;
                    break;
                }
            }
        }

        //then if any forced target is in the target list
        if (hasTarget && isEnemy) {
            // Collects every undefeated opposing character with a forced-target buff, independent
            // of the per-turn list.
            var forcedTargets = new List<BoardCell>();
            var enemyList = GetTargetCellList(startingCell, TargetingType.AllEnemies);

            foreach (var cell in enemyList) {
                if (cell.Content != null && cell.Content is CharacterComponent) {
                    var component = (CharacterComponent) cell.Content;
                    if (component.BuffModifiers.IsForcedTarget()) {
                        forcedTargets.Add(cell);
                    }
                }
            }

            if (forcedTargets.Count != 0) {
                var playerForcedTargetPresent = false;
                foreach (var forcedTarget in forcedTargets) {
                    if (list.Contains(forcedTarget)) {
                        playerForcedTargetPresent = true;
                        break;
                    }
                }

                hasTarget = playerForcedTargetPresent;
            }
        }

        return hasTarget;
    }

    public void TargetCellOnStage(BoardCell cell, Color color, bool isDefending = false, bool deadCharTarget = false) {
        cell.ActivateTarget(color, isDefending, deadCharTarget);
    }

    /// <summary>
    /// Clears target highlights on every cell of the board grid, skipping empty slots.
    /// </summary>
    public void CancelTargetingOnStage() {
        BoardCell cell;
        var list = _gameBoard.cells;
        int cols = list.GetLength(0);
        int rows = list.GetLength(1);
        for (var col = 0; col < cols; col++) {
            for (var row = 0; row < rows; row++) {
                cell = list[col, row];

                if (cell != null) {
                    cell.DeactivateTarget();
                }
            }
        }
    }

    /// <summary>
    /// The getter can change state: it switches to a random live forced target when the current one
    /// isn't forced, and replaces a missing or defeated target with the first undefeated enemy
    /// character in list order. If none remain, it returns null.
    /// </summary>
    public CharacterComponent PlayerTarget {
        get {
            if (ForcedTargets.Count != 0 && !ForcedTargets.Contains(_playerTarget)) {
                PlayerTarget = ForcedTargets[Random.Range(0, ForcedTargets.Count)];
                return _playerTarget;
            }
            if (_playerTarget == null || _playerTarget.IsDefeated()) {
                _playerTarget = null;

                var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
                var stageManager = gameplayManager.StageManager;

                foreach (var nextPlayerTarget in stageManager.PlayerManager.EnemyCharacters) {
                    if (nextPlayerTarget == null || nextPlayerTarget.IsDefeated()) continue;
                    PlayerTarget = nextPlayerTarget;
                    break;
                }
            }
            return _playerTarget;
        }
        set {
            // Nope. You only target taunt-forced targets.
            if (ForcedTargets.Count != 0 && !ForcedTargets.Contains(value)) {
                return;
            }
            // Only a change of target moves the highlight and sends EnemyTargetedEvent; assigning
            // the same character again does nothing.
            if (_playerTarget == null || _playerTarget != value) {
                if (_playerTarget != null) {
                    _playerTarget.HealthComponent.Targeted(false);
                }

                _playerTarget = value;

                _playerTarget.HealthComponent.Targeted(true);
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new EnemyTargetedEvent());
            }
        }
    }

    public CharacterComponent EnemyTarget {
        get { return _enemyTarget; }
        // While a forced target is alive, the given value is ignored and one of them is chosen at
        // random.
        set {
            if (ForcedTargets.Count > 0) {
                _enemyTarget = ForcedTargets[Random.Range(0, ForcedTargets.Count)];
            }
            else {
                _enemyTarget = value;
            }
        }
    }

    public void RefreshTarget() {
        // Runs the getter so a forced or replacement target is selected and highlighted now.
        _playerTarget = PlayerTarget;
    }

    // forced targets for current turn
    private List<CharacterComponent> ForcedTargets {
        get { return _forcedTargets.Where(c => c != null && !c.IsDefeated()).ToList(); }
    }

    public void AddForcedTargetForTurn(CharacterComponent character) {
        // Duplicates are kept, so a character added twice is twice as likely to be picked at
        // random.
        _forcedTargets.Add(character);
    }

    public void ResetForcedTargetsForTurn() {
        _forcedTargets.Clear();
    }
}
