/*
 * Runs one speed-update step of the stage state machine: it clears forced targets, resets the
 * acting character's speed, advances every undefeated character by a common number of ticks chosen
 * from the character that needs the fewest to reach the configured maximum, picks the next acting
 * character, then finishes after half a second. Leaving the state switches to idle.
 */
using System.Collections;
using System.Linq;
using Object = UnityEngine.Object;

public class StageStateUpdateSpeeds : StageStateBase {
    public StageStateUpdateSpeeds(StageStateMachine stateMachine) : base(stateMachine) {
    }


    public override void OnEnter() {
        new Lorrorio.Core.Task(UpdateSpeeds(), true);
    }

    IEnumerator UpdateSpeeds() {
        _stateMachine.StageManager.CommandManager.TargetController.ResetForcedTargetsForTurn();

        if (_stateMachine.StageManager.PlayerManager.CurrentCharacter != null) {
            // The character that just acted starts again from zero.
            _stateMachine.StageManager.PlayerManager.CurrentCharacter.Character.CurrentSpeed = 0;
            _stateMachine.StageManager.PlayerManager.CurrentCharacter.HealthComponent.CharacterHUD.UpdateSpeed(false);
        }

        var allActiveCharacters = _stateMachine.StageManager.PlayerManager.EnemyCharacters.Where(c => !c.IsDefeated()).ToList();
        allActiveCharacters.AddRange(_stateMachine.StageManager.PlayerManager.PlayerCharacters.Where(c => !c.IsDefeated()));

        var maxSpeed = DataManager.Instance.GameConfiguration.CharacterConfiguration.CharacterSpeedMax;
        var minSpeedNeeded = int.MaxValue;
        var minSpeedNeededPlayerCharacters = int.MaxValue;

        var minSpeedRatio = DataManager.Instance.GameConfiguration.CharacterConfiguration.CharacterMinSpeedRatio;
        foreach (var c in allActiveCharacters) {
            // Effective ratio is (base ratio + flat buff) × (1 + buff multiplier), floored at the
            // configured minimum. Ticks to the maximum round up: with max 100, current 40 and
            // ratio 7, (100 − 40) / 7 ≈ 8.57 gives 9.
            var speedRatio = UnityEngine.Mathf.Max(minSpeedRatio, (float)((c.Character.GetCombatStats().SpeedRatio + c.BuffModifiers.GetSpeedRatioModifier())*(1f + c.BuffModifiers.GetCombatStatsMultiplierBonus(null).SpeedRatio)));
            var speedNeededToMax = speedRatio == 0 ? int.MaxValue : UnityEngine.Mathf.CeilToInt((maxSpeed - c.Character.CurrentSpeed)/speedRatio);
            if (speedNeededToMax < minSpeedNeeded) {
                minSpeedNeeded = speedNeededToMax;
            }

            if (!c.IsAIPlayer && speedNeededToMax < minSpeedNeededPlayerCharacters) {
                minSpeedNeededPlayerCharacters = speedNeededToMax;
            }
        }

        foreach (CharacterComponent c in allActiveCharacters) {
            var speedRatio = UnityEngine.Mathf.Max(minSpeedRatio, (float)((c.Character.GetCombatStats().SpeedRatio + c.BuffModifiers.GetSpeedRatioModifier()) * (1f + c.BuffModifiers.GetCombatStatsMultiplierBonus(null).SpeedRatio)));
            // Each character gains the shared tick count times its own ratio, rounded up; if 9 is
            // the smallest count, 9 × 7 = 63 takes 40 to 103, so speeds can pass the maximum.
            c.Character.CurrentSpeed += UnityEngine.Mathf.CeilToInt(minSpeedNeeded * speedRatio);
            c.HealthComponent.CharacterHUD.UpdateSpeed(true);
        }

        if (allActiveCharacters.Count > 0) {
            var highestValue = allActiveCharacters.Max(c => c.Character.CurrentSpeed);
            // Ties on top speed favor player characters, since false sorts before true for
            // IsAIPlayer, then the higher level.
            var charactersMaxed = allActiveCharacters.Where(c => c.Character.CurrentSpeed == highestValue).OrderBy(c=>c.IsAIPlayer).ThenByDescending(c=>c.Character.Level).ToList();
                _stateMachine.StageManager.PlayerManager.CurrentCharacter = charactersMaxed.FirstOrDefault();
        }
        yield return new UnityEngine.WaitForSeconds(0.5f);

        _stateMachine.FinishState();
    }

    public override void OnExit() {
        _stateMachine.ChangeState(StageState.Idle);
    }
}
