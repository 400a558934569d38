/*
 * Looks up daily bounty sets either by id or by the player's rank.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge.Data
{
	public class DailyBountiesDatabase
	{
		private List<DailyBountiesData> _dailyBountiesDatas = new List<DailyBountiesData>();
		
		public DailyBountiesDatabase(IEnumerable<DailyBountiesData> dailyBountiesDatas)
		{
			if (dailyBountiesDatas != null)
			{
				_dailyBountiesDatas.AddRange (dailyBountiesDatas);
			}
		}
		
		public DailyBountiesData GetDailyBountiesDataForRank(int rank)
		{
			// Picks the set with the highest RankRequirement that is not above rank: requirements
			// 0, 5 and 10 with rank 7 give the set requiring 5. Ties keep the earlier entry, and
			// Aggregate throws when no set qualifies.
			return _dailyBountiesDatas.Where(b => b.RankRequirement <= rank)
				.Aggregate((agg, next) => next.RankRequirement > agg.RankRequirement ? next : agg);
		}
		
		public DailyBountiesData GetDailyBountiesData(string id)
		{
			if (id == null)
			{
				// A null id returns null without searching.
				return null;
			}
			
			return _dailyBountiesDatas.FirstOrDefault(d => d.Id == id);
		}
	}
}
