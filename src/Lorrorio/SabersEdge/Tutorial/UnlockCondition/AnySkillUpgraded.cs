/*
 * Unlocks once any CharacterSkillUpgradedEvent arrives after Start, and the flag then stays set
 * for this object's life. Each upgrade also sends an OnShowTutorialEvent.
 */
using UnityEngine;

using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
	public class AnySkillUpgraded : BaseUnlockCondition
	{
		private bool _skillUpgraded;
	
		// Use this for initialization
		void Start ()
		{
			// Events sent before Start are missed, so an earlier upgrade does not count.
			_skillUpgraded = false;
	
			Messenger.Default.Register<CharacterSkillUpgradedEvent>(this, OnSkillUpgraded);
		}
	
		private void OnDestroy()
		{
			Messenger.Default.Unregister<CharacterSkillUpgradedEvent>(this, OnSkillUpgraded);	
		}
	
		private void OnSkillUpgraded (object evt)
		{
			_skillUpgraded = true;
			Messenger.Default.Send(new OnShowTutorialEvent());
		}
	
		public override bool Test()
		{
			return _skillUpgraded;
		}
	}
}
