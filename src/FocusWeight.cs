/*
 * Decides whether a focus tile should spawn using a roll weighted by the configured probability.
 * After a successful roll, the counter is reset and further spawns are blocked until TileOnGrid is
 * cleared.
 */
using Lorrorio.Core;

public class FocusWeight
{
    int _tilesClearedTotal;
    bool _tileOnGrid = false;

    public FocusWeight()
    {
    }

    public int TilesClearedTotal
    {
        get
        {
            return _tilesClearedTotal;
        }
        set
        {
            // Writes are ignored while a focus tile is on the grid, so the count stays frozen
            // until TileOnGrid is set to false.
            if( !TileOnGrid)
                _tilesClearedTotal = value;
        }
    }

    public bool TileOnGrid
    {
        get
        {
            return _tileOnGrid;
        }
        set
        {
            _tileOnGrid = value;
        }
    }

    public bool ShouldSpawnFocus()
    {
        if (_tileOnGrid)
            return false;

        bool result =  Randomizer.NextBoolWeighted((float)DataManager.Instance.GameConfiguration.GameplayConfiguration.FocusTileProbabilities);
        if (result)
        {
            _tilesClearedTotal = 0;
            _tileOnGrid = true;
        }
        return result;
    }
}
