/*
 * Holds Inspector-set flags for sections and buttons of the XP pack menu and popup, plus a list of
 * rarity levels. When enabled, it looks up the UIXpPackView registered under the name "XpPackView"
 * and keeps it only in a local variable.
 */
using System.Collections.Generic;

using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableXpPackMenuSections : MonoBehaviour
	{
		[SerializeField]
		private bool _enable;

		[SerializeField]
		private bool _usingPacks;

		[SerializeField]
		private bool _ownedPacks;

		[SerializeField]
		private List<RarityLevel> _ownedPackRarityExecption;

		[SerializeField]
		private bool _buyButton;

		[SerializeField]
		private bool _closeButton;

		[SerializeField]
		private bool _packQuantitySelectionPopupCloseButton;

		[SerializeField]
		private bool _packQuantitySelectionPopupRemoveButton;

		[SerializeField]
		private bool _packQuantitySelectionPopupConfirmButton;

		private void OnEnable()
		{
			var XpPackView = RegisterComponent.GetComponent<UIXpPackView>("XpPackView");
		}
	}
}
