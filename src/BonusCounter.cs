/*
 * Tallies exotic tiles consumed during play. Each call to ExoticTileConsumed bumps a per-kind tile
 * counter and, for gold and stone tiles only, adds the tile's value to a running amount, which the
 * read-only properties then expose.
 */
using System;
using Lorrorio.SabersEdge.Data;

public class BonusCounter
{
	#region Methods
	/// <summary>
	/// Tile types outside the four exotic cases are ignored. For two gold tiles worth 5 and 3,
	/// BonusGoldTiles becomes 2 and BonusGoldAmount becomes 8.
	/// </summary>
	public void ExoticTileConsumed(ETileTypeId type, int value)
	{
		switch(type)
		{
		case  ETileTypeId.EXOTIC_EXTRA_DOUBLOONS:
			_nbBonusGoldTiles ++;
			_bonusGoldAmount += value;
			break;
		case ETileTypeId.EXOTIC_EXTRA_STONES:
			_nbBonusStoneTiles ++;
			_bonusStoneAmount += value;
			break;
		case ETileTypeId.EXOTIC_EXTRA_ACTION:
			_bonusActionTiles ++;
			break;
		case ETileTypeId.EXOTIC_HEALING_POTION:
			_bonusHealingTiles ++;
			break;
		}
	}
	#endregion

	#region Properties
	#region Gold
	public int BonusGoldTiles
	{
		get
		{
			return _nbBonusGoldTiles;
		}
	}
	public int BonusGoldAmount
	{
		get
		{
			return _bonusGoldAmount;
		}
	}
	#endregion


	#region Stone
	public int BonusStoneTiles
	{
		get
		{
			return _nbBonusStoneTiles;
		}
	}
	public int BonusStoneAmount
	{
		get
		{
			return _bonusStoneAmount;
		}
	}
	#endregion
	#region Action
	public int BonusActionTiles
	{
		get
		{
			return _bonusActionTiles;
		}
	}
	#endregion

	#region Health
	public int BonusHealingTiles
	{
		get
		{
			return _bonusHealingTiles;
		}
	}
	#endregion
	#endregion

	#region Data members
	/// <summary>
	/// Counters start at zero and nothing in the class resets them, so an instance accumulates for
	/// its whole lifetime.
	/// </summary>
	private int _nbBonusGoldTiles;
	private int _bonusGoldAmount;
	private int _nbBonusStoneTiles;
	private int _bonusStoneAmount;
	private int _bonusActionTiles;
	private int _bonusHealingTiles;
	#endregion
}
