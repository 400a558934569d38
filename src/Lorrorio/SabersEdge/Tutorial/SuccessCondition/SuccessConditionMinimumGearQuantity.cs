/*
 * On enable, reads how much gear of the configured weapon type and rarity the player owns, and
 * calls Finish if that amount meets the threshold. An unknown weapon type id finishes nothing.
 */
using System.Linq;
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionMinimumGearQuantity : SuccessConditionBase
	{
		[SerializeField]
		private string _weaponTypeId;
		[SerializeField]
		private RarityLevel _rarity;
		[SerializeField]
		private int _quantity;
		[SerializeField, Header("If minimum is true than the quantity must be highter or equal, if minimum is false, must be lower")]
		private bool _minimum;
		
		private void OnEnable()
		{
			WeaponType wepType = ServiceLocator.Get<IDataService>().WeaponTypes.FirstOrDefault(w => w.Id == _weaponTypeId);
			if (wepType != null)
			{
				Gear gear = DataManager.Instance.CurrentPlayer.Inventory.GetGear(wepType, _rarity);
				// For example, with _quantity set to 3: when _minimum is true, 3 or more passes;
				// when it is false, only 2 or fewer passes.
				if (_minimum && gear.Quantity >= _quantity)
				{
					Finish();
				}
				else if (!_minimum && gear.Quantity < _quantity)
				{
					Finish();
				}
			}
		}
	}
}
