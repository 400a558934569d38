/*
 * Implements IMultiplayerService with fixed in-memory data and calls the callbacks synchronously
 * with Success. GetRegisteredEvents and RemoveMultiplayerEvent never invoke their callbacks.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

using System.Linq;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public class MockMultiplayerService : IMultiplayerService
	{
		void IMultiplayerService.GetMatches(string userId, string multiplayerEventId, Action<MultiplayerServiceResult, IEnumerable<Match>> onComplete)
		{
			onComplete(MultiplayerServiceResult.Success, GetMatches());
		}

		void IMultiplayerService.GetRegisteredEvents(string userId, Action<MultiplayerServiceResult, IEnumerable<Event>> onComplete)
		{
		}

		void IMultiplayerService.RegisterMultiplayerEvent(string multiplayerEventId, Match match, Action<MultiplayerServiceResult> onComplete)
		{
			onComplete(MultiplayerServiceResult.Success);
		}

		void IMultiplayerService.RemoveMultiplayerEvent(string userId, string eventDefinitionId, Action<MultiplayerServiceResult> onComplete)
		{
		}

		void IMultiplayerService.GetEventLeaderboard(string userId, string multiplayerEventId, Action<MultiplayerServiceResult, Leaderboard> onComplete)
		{
			// ToList enumerates both sequences now, so every ranking is created and registered
			// with ComponentManager during this call rather than later.
			onComplete(MultiplayerServiceResult.Success, new Leaderboard()
			{
				SelfPlayerRanking = MockLeaderboard(true).ToList(),
				Top10PlayerRanking = MockLeaderboard(false).ToList()
			});
		}

		void IMultiplayerService.SetNewScore(string userId, string multiplayerEventId, int victoryPoints, Action<MultiplayerServiceResult> onComplete)
		{
			onComplete(MultiplayerServiceResult.Success);
		}

		/// <summary>
		/// An iterator, so nothing runs until the result is enumerated. It gathers at most four
		/// enemies from the data service (++count reaches 4 after the fourth), then yields five
		/// identical matches.
		/// </summary>
		private IEnumerable<Match> GetMatches()
		{
			var enemies = new List<Enemy>();
			var count = 0;
			foreach (var enemy in ServiceLocator.Get<IDataService>().Enemies)
			{
				enemies.Add(enemy);
				if (++count >= 4) break;
			}

			for (var i = 0; i < 5; i++)				
			{
				yield return new Match()
				{
					PlayerName = "John Doe",
					PlayerId = "12345",
					ReputationLevel = 10
				};
			}
		}

		/// <summary>
		/// Yields nine rankings, for i = 1 to 9. For self, ranks run 101–109, with "You" at rank
		/// 105, and points are (10−i)×100, from 900 down to 100. Otherwise ranks run 1–9, with
		/// points from 9000 down to 1000. Each ranking is registered with ComponentManager before
		/// it is yielded.
		/// </summary>
		private IEnumerable<PlayerRanking> MockLeaderboard(bool self)
		{
			for (var i = 1; i < 10; i++)
			{
				yield return SingletonBehaviour<ComponentManager>.Instance.RegisterComponent(new PlayerRanking()
				{
					PlayerName = self && i == 5 ? "You" : "John Doe",
					Rank = self ? i + 100 : i,
					VictoryPoints = (10 - i) * (self ? 100 : 1000)
				});
			}

		}
	}
}
