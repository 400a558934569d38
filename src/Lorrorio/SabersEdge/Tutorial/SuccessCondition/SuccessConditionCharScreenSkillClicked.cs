/*
 * Specializes the generic event success condition for the character screen's skill-clicked event.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionCharScreenSkillClicked : SuccessConditionOnEvent<CharacterScreenSkillClickedEvent>
	{
	}
}
