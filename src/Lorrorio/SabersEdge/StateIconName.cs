/*
 * Serializable record pairing a quest type with icon and background names; every name defaults to
 * "---" until set.
 */
using Lorrorio.SabersEdge.Data;
using System;

namespace Lorrorio.SabersEdge
{
	[Serializable]
	public class StateIconName
	{
		public QuestType		QuestType;
		public string			IconName		= "---";
		public string			BackgroundName	= "---";
		public string			CompletedBackgroundName	= "---";

		public string			GetIconName()
		{
			return (IconName);
		}
		public string			GetBackgroundName(bool completed)
		{
			// Completed quests use their own background.
			return (completed ? CompletedBackgroundName : BackgroundName);
		}
	}
}
