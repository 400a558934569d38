/*
 * Stages a teleporting strike: the prop callback attaches a remote to weapon bone 2, and after the
 * base start two more sequence triggers are added that hide the first target cell's character and
 * later show it again.
 */
using UnityEngine;

public class TeleportingStrikeCommand : BaseSpecialActionCommand
{
	protected CharacterComponent _targetCharacter;

	public TeleportingStrikeCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
	}

	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnRemote;
		base.OnCommandStart();

		_sequenceManager.AddActionToSequence(_sequenceID, "BeamUpTarget", BeamUpTarget, null);	
		_sequenceManager.AddActionToSequence(_sequenceID, "BeamDownTarget", BeamDownTarget, null);	
	}

	protected void SpawnRemote()
	{
		HidePlaceholdersMesh();
		Transform remote = LoadProp(Props.Remote_prefab, _character.CharacterAnimator.WeaponBone2.transform);
		_props.Add (remote);
	}

	protected void BeamUpTarget(SequenceTriggerInfo triggerInfo, params object[] paramObject)
	{
		// With no target cells the field is left as it was; a first cell holding no character sets
		// it to null, and both beam steps then do nothing.
		if (_targetCells.Count > 0)
		{
			_targetCharacter = _targetCells[0].Content as CharacterComponent;
		}

		if (_targetCharacter != null)
		{
			_targetCharacter.SetCharacterVisible(false);
		}
	}

	protected void BeamDownTarget(SequenceTriggerInfo triggerInfo, params object[] paramObject)
	{
		if (_targetCharacter != null)
		{
			_targetCharacter.SetCharacterVisible(true);
		}
	}
}
