using Lorrorio.Unity.BuildTools;
using Lorrorio.Unity.Debugger;

namespace Lorrorio.SabersEdge.DebugCommands
{
	/// <summary>
	/// The game's debug console commands, in two groups: the base commands, available once the
	/// debug UI is up, and the data commands, available once a player is loaded. Both groups stay
	/// closed outside debug builds, whoever registers them. The commands only read.
	/// </summary>
	public static class DebugCommands
	{
		private static bool _baseCommandsRegistered;
		private static bool _dataCommandsRegistered;

		public static void RegisterBaseCommands()
		{
			_baseCommandsRegistered = BuildInfo.AppBuildIsDebug;
		}

		public static void RegisterDataCommands()
		{
			_dataCommandsRegistered = BuildInfo.AppBuildIsDebug;
		}

		[CommandLine("serverTime", "Print the server time")]
		[CommandButton("Base/Server time", "serverTime")]
		static string CommandServerTime(string[] argv)
		{
			if (!_baseCommandsRegistered)
				return "Base commands are not registered";

			return TimeTracker.Instance.ServerTime.ToString("u");
		}

		[CommandLine("player", "Print the current player's rank and currencies")]
		[CommandButton("Data/Player", "player")]
		static string CommandPlayer(string[] argv)
		{
			if (!_dataCommandsRegistered || DataManager.Instance.CurrentPlayer == null)
				return "No player loaded";

			Player player = DataManager.Instance.CurrentPlayer;
			return string.Format("{0} rank {1}: {2} doubloons, {3} stones, {4} energy",
				player.Nickname,
				player.Progression.Rank,
				player.Inventory.Currency.Doubloons,
				player.Inventory.Currency.Stones,
				player.Inventory.Currency.Energy);
		}
	}
}
