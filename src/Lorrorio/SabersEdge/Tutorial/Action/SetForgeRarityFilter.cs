/*
 * Holds an inspector-set rarity level; enabling the component runs an empty OnEnable body.
 */
using System;
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class SetForgeRarityFilter : MonoBehaviour
	{
		[SerializeField]
		private RarityLevel _rarity;

		private void OnEnable()
		{
		}
	}
}
