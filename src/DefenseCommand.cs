/*
 * Plays a defend action that targets nobody: it switches the character to defending, runs the
 * skill, and completes itself in Update once elapsed time passes 1.5 seconds, returning the
 * character to idle.
 */
using UnityEngine;

public class DefenseCommand : BaseCommand
{
	private const float kAnimationDelay = 1.5f;

	public DefenseCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
	}

	protected override void PopulateCustomTarget()
	{
	}
	
	protected override void OnCommandStart()
	{
		// AI players always re-enter preparation; human players only when not already preparing.
		if (_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
		{
			_character.OnActionPreparation(Lorrorio.SabersEdge.Data.AbilityType.Faction);
		}
		_character.OnDefend(true, false);
		ExecuteSkill();
	}
	
	int PercentageConverter(float ratio) {
		return 0;
	}
	
	protected override void OnCommandCompleted()
	{
		_character.OnIdle();

		base.OnCommandCompleted();
	}

    public override void Update()
    {
        base.Update();

        if (_elapsedTime > kAnimationDelay)
        {
            OnCommandCompleted();
        }
    }
}
