/*
 * Skips when the current player's crew holds strictly more characters than the configured maximum;
 * a maximum of 3 skips at 4 characters but not at 3.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
	public class CharacterCountSkipCondition : BaseSkipCondition
	{
		#region Editor variables

		[Header("Skip if player has more characters than the defined max")]
		[SerializeField] private int _maximumCharacterCount;

		#endregion

		public override bool Skip()
		{
			return DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Count() > _maximumCharacterCount;
		}
	}
}
