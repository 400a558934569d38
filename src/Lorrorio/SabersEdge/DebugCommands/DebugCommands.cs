namespace Lorrorio.SabersEdge.DebugCommands
{
	/// <summary>
	/// The game's debug console commands, in two groups: the base commands, once the debug UI is
	/// up, and the data commands, once the game data is loaded. The commands themselves are marked
	/// by their CommandLine attributes (see TuningService); this version of the game
	/// adds none of its own to either group.
	/// </summary>
	public static class DebugCommands
	{
		public static void RegisterBaseCommands()
		{
		}

		public static void RegisterDataCommands()
		{
		}
	}
}
