/*
 * On enable, applies _enable to selected parts of the fight header: the settings flag toggles the
 * options menu's abandon root, and the faction flag toggles the faction button.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableFightHeaderMenuSections : MonoBehaviour 
	{
		[SerializeField]
		private bool _enable = false;

		[SerializeField, Header("Sections")]
		private bool _settingsButton = false;

		[SerializeField]
		private bool _factionButton = false;

		public void OnEnable()
		{
			var view = RegisterComponent.GetComponent<UIFightHeaderComponent>("FightHeader");

			if (_settingsButton)
			{
				view.OptionsMenu.SetAbandonRootActive(_enable);
			}

			if (_factionButton)
			{
				view.EnableFactionButton(_enable);
			}
		}
	}
}
