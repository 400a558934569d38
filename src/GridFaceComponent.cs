/*
 * Manages one face of the tile board for a single character: it builds a square grid of slot
 * objects, fills them with tiles, and answers the grid queries the rest of gameplay relies on.
 * Initialize must run first. It caches the managers, builds per-type focus counters, and sums the
 * tile weights. It then calls InitializeGrid, which lays out the slots and fills them from a
 * custom start layout or from the shuffled tile deck. Later calls drop tiles down into holes,
 * search same-type groups across the 8 neighbours, and link groups across the left and right edges
 * to adjacent faces. Group searches share the slots' IsTracked flags, so each search must be
 * followed by ResetTracking.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.AssetBundles;

public class GridFaceComponent : MonoBehaviour
{
    /// <summary>
    /// Indexed as [x][y]: x is the column, and y is the row counted from the top (row 0 is placed
    /// highest). The grid is GRID_SIZE by GRID_SIZE, so Length is used interchangeably for both
    /// axes.
    /// </summary>
    private SlotComponent[][] _slotComponents;
    ConnectivityController _connectivityController;
    CharacterComponent _characterComponent;

    /// <summary>
    /// Holds one FocusWeight per tile type, keyed by the integer TypeId, and only for types whose
    /// effective weight was positive in Initialize. Types without an entry never spawn focus tiles
    /// and ignore focus updates.
    /// </summary>
    Dictionary<int, FocusWeight> _focusWeights;
    /// <summary>
    /// The shuffled draw pile used by GetRandomTileType. Tiles are drawn from the front, and the
    /// pile is rebuilt once it runs empty.
    /// </summary>
    List<TileType> _tileDeck;
    /// <summary>
    /// The sum of every effective weight in the character's distribution, including the exotic
    /// override. It is filled in by Initialize, and CreateTileDeck divides by it, so the deck
    /// cannot be built before Initialize has run.
    /// </summary>
    float _totalTileWeights;

    int _seed;
    StageManager _stageManager;
    GridManager _gridManager;

    [HideInInspector]
    public bool CanBeDisabled = true;

    bool _focusAllowed = true;
    bool _exoticAllowed = true;

    public CharacterComponent CharacterComponent
    {
        get
        {
            return _characterComponent;
        }
    }

    /// <summary>
    /// Drops the references to other components and to the slot array, so nothing on this face
    /// points to them after destruction.
    /// </summary>
    void OnDestroy()
    {
        _connectivityController = null;

        _stageManager = null;
        _gridManager = null;

        _characterComponent = null;

        _slotComponents = null;
    }

    public SlotComponent[][] SlotComponents
    {
        get
        {
            return _slotComponents;
        }
    }
        
    /// <summary>
    /// The order matters here. The managers and character must be stored, and the weights summed,
    /// before InitializeGrid runs, because CreateTileDeck and slot creation read all of them.
    /// </summary>
    public void Initialize(ConnectivityController controller, CharacterComponent character, int seed, List<int> customStartGrid = null)
    {
        _connectivityController = controller;
        _characterComponent = character;

        var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        _stageManager = gameplayManager.StageManager;
        _gridManager = gameplayManager.GridManager;

        _focusWeights = new Dictionary<int, FocusWeight>();
        foreach (TileWeight tileWeight in _characterComponent.Character.OffensiveSkills.TileDistribution)
        {
            int tileWeightValue = 0;

            // An ExoticTileWeightOverride of -1 means no override is set. Any other value replaces
            // the exotic type's own weight. CreateTileDeck applies the same rule, so both use
            // matching numbers.
            if (tileWeight.Type.TypeId == ETileTypeId.VARIATION_EXOTIC && _stageManager.AdvancedFightRulesManager.ExoticTileWeightOverride != -1)
            {
                // Exotics are managed differently (one per hierarchy) so we need to override this
                tileWeightValue = _stageManager.AdvancedFightRulesManager.ExoticTileWeightOverride;
            }
            else
            {
                tileWeightValue = tileWeight.Weight;
            }

            // A type with zero weight still adds nothing to the total, but it also gets no focus
            // counter.
            if (tileWeightValue > 0)
            {
                _focusWeights[(int)tileWeight.Type.TypeId] = new FocusWeight();
            }

            _totalTileWeights += tileWeightValue;
        }

        // These player unlock flags gate two things later on: exotic entries in the deck and focus
        // tiles at slot creation.
        _focusAllowed = DataManager.Instance.CurrentPlayer.Progression.FocusTilesUnlocked;
        _exoticAllowed = DataManager.Instance.CurrentPlayer.Progression.ExoticTilesUnlocked;

        InitializeGrid(seed, customStartGrid);
        // Tooltips start off for the freshly invoked tiles. This relies on every slot holding a
        // tile at this point.
        EnableTileTooltips(false);
    }

    /// <summary>
    /// Rebuilds the face from scratch. It stores the seed, reshuffles a new deck, destroys any
    /// previous slot objects, then instantiates and fills GRID_SIZE by GRID_SIZE new slots under a
    /// new "Slots" child.
    /// </summary>
    public void InitializeGrid(int seed, List<int> customStartGrid)
    {
        _seed = seed;
        CreateTileDeck();

        GameObject slots = new GameObject("Slots");
        slots.ReParent(transform);

        if (_slotComponents != null)
        {
            for (int x = 0; x < _slotComponents.Length; x++)
            {
                for (int y = 0; y < _slotComponents[x].Length; y++)
                {
                    GameObject.Destroy(_slotComponents[x][y].gameObject);
                }
            }
        }

        // Gives the distance between the centres of the first and last slot. For example, with
        // GRID_SIZE 6, TILE_SIZE 1 and BLOCK_SPACING 0.1: size = 6 + 0.5 - 1 = 5.5. Column 0 then
        // sits at -2.75 and column 5 at -2.75 + 5 * 1.1 = 2.75, so the grid is centred on the
        // parent.
        float size = GameplayConfig.GRID_SIZE * GameplayConfig.TILE_SIZE + (GameplayConfig.GRID_SIZE - 1) * GameplayConfig.BLOCK_SPACING - GameplayConfig.TILE_SIZE;

        _slotComponents = new SlotComponent[GameplayConfig.GRID_SIZE][];
        for (int i = 0; i < GameplayConfig.GRID_SIZE; i++)
        {
            _slotComponents[i] = new SlotComponent[GameplayConfig.GRID_SIZE];
        }

        var slotPrefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Gameplay/Prefabs/Prefab_Slot") as GameObject;

        // The number of AbilityType names splits custom grid values into two ranges. Values below
        // it are ability types, and values at or above it are offset tile type ids.
        int abilityTypeCount = System.Enum.GetNames(typeof(Lorrorio.SabersEdge.Data.AbilityType)).Length;

        for (int x = 0; x < GameplayConfig.GRID_SIZE; x++)
        {
            for (int y = 0; y < GameplayConfig.GRID_SIZE; y++)
            {
                float px = -(size / 2.0f) + x * (GameplayConfig.TILE_SIZE + GameplayConfig.BLOCK_SPACING);
                // y grows downward: row 0 is at +size/2 and the last row at -size/2.
                float py = (size / 2.0f) - y * (GameplayConfig.TILE_SIZE + GameplayConfig.BLOCK_SPACING);
                float pz = 0.0f;

                var obj = GameObject.Instantiate(slotPrefab) as GameObject;
                obj.name = "Slot[" + x + "," + y + "]";
                obj.transform.parent = slots.transform;
                obj.transform.localPosition = new Vector3(px, py, pz);
                obj.transform.localScale = new Vector3(GameplayConfig.TILE_SIZE, GameplayConfig.TILE_SIZE, GameplayConfig.TILE_SIZE);
                obj.transform.localRotation = Quaternion.identity;
                obj.tag = "Slot";

                _slotComponents[x][y] = obj.GetComponent<SlotComponent>();

                // The entries start at int.MinValue, which means not looked up yet. -1 means the
                // ability type was not found in the character's distribution, and any value of 0
                // or more is a cached tile type id. The array is recreated for each slot.
                int[] customTileAbilityTypes = new int[abilityTypeCount];

                for (int i = 0; i < abilityTypeCount; i++)
                {
                    // Default values mean random tile for all
                    // Disabled means tile is disabled and cannot regenerate, even if it doesn't cause a match
                    customTileAbilityTypes[i] = int.MinValue;
                }

                if (_slotComponents[x][y] != null)
                {
                    _slotComponents[x][y].Index = new Lorrorio.SabersEdge.Data.Point(x, y);
                    _slotComponents[x][y].Face = this;

                    int tileTypeId     = -1;
                    TileType tileType  = null;
                    bool     isDisabled = false;

                    // 1st if statement: Corresponds to encounter table's Alignment (can be empty when no custom tile assignment is set)
                    if (customStartGrid != null && x * GameplayConfig.GRID_SIZE + y < customStartGrid.Count)
                    {
                        // 2nd if statement: Corresponds to the CustomGrid values
                        int value = customStartGrid[x * GameplayConfig.GRID_SIZE + y];
                        if (value != 0)
                        {
                            // For example, if there were 8 ability types, a value of 11 would
                            // select tile type id 3 directly, and the tile is never disabled.
                            if (value >= abilityTypeCount)
                            {
                                // Generic tile id starting at MIN_ABILITY + 1
                                tileTypeId = value - abilityTypeCount;
                                tileType = DataManager.Instance.TileTypeDatabase.GetTypeById((ETileTypeId)tileTypeId);
                            }
                            else
                            {
                                // Get AbilityType of desired tile
                                int abilityTypeId = System.Math.Abs(value);
                                // Values of -1 or more are a result already cached for this
                                // ability type. This includes -1 for not found, which leaves
                                // tileTypeId at -1 and tileType null.
                                if (customTileAbilityTypes[abilityTypeId] >= -1)
                                {
                                    tileTypeId = customTileAbilityTypes[abilityTypeId];
                                }
                                else
                                {
                                    // Cycle through characters distribution to match id with subtype
                                    foreach (TileWeight tileWeight in _characterComponent.Character.OffensiveSkills.TileDistribution)
                                    {
                                        // The first distribution entry whose ability type matches
                                        // wins, so the order of the distribution decides which
                                        // subtype is used.
                                        if ((int)tileWeight.Type.AbilityType == abilityTypeId)
                                        {
                                            tileTypeId   = (int)tileWeight.Type.TypeId;
                                            tileType     = tileWeight.Type;
                                            break;
                                        }
                                    }

                                    if (tileTypeId < 0)
                                    {
                                        // AbilityType was not found in character's tile distribution
                                        customTileAbilityTypes[abilityTypeId] = -1;
                                    }
                                }

                                // A negative value disables the found tile
                                isDisabled = tileTypeId >= 0 && value < 0;
                            }
                        }
                        else if (value == 0)
                        {
                            // Pick a tile to populate this one with
                            tileType = DataManager.Instance.TileTypeDatabase.GetTypeById((ETileTypeId)TutorialHelper.GetTileId(DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById(_stageManager.PlayerManager.CurrentEncounter.ScenarioTypeId)));
                        }
                    }

                    // The slot receives whether the character is defeated, a true flag that
                    // GenerateMissingSlots passes as false, the chosen type (null when none was
                    // chosen), the disabled flag, and whether focus tiles are unlocked.
                    _slotComponents[x][y].InvokeTile(_characterComponent.State == CharacterState.Defeated, true, tileType, isDisabled, _focusAllowed);
                }
            }
        }

        // Gives the character its back-reference to this face only after every slot exists.
        _characterComponent.GridFace = this;
    }

    /// <summary>
    /// Builds the deck by adding round(weight / total * TILE_DECK_SIZE) copies of each type, then
    /// shuffles with the stored seed. For example, if TILE_DECK_SIZE were 40, a weight of 30 out of
    /// a total of 120 would add RoundToInt(10.0) = 10 copies. When leftovers is passed, new copies
    /// are appended to that same list and the whole list is reshuffled.
    /// </summary>
    void CreateTileDeck(List<TileType> leftovers = null)
    {
        _tileDeck = leftovers ?? new List<TileType>();
        foreach (TileWeight tileWeight in _characterComponent.Character.OffensiveSkills.TileDistribution)
        {
            int tileWeightValue = 0;

            if (tileWeight.Type.TypeId == ETileTypeId.VARIATION_EXOTIC && _stageManager.AdvancedFightRulesManager.ExoticTileWeightOverride != -1)
            {
                // Exotics are managed differently (one per hierarchy) so we need to override this
                tileWeightValue = _stageManager.AdvancedFightRulesManager.ExoticTileWeightOverride;
            }
            else
            {
                tileWeightValue = tileWeight.Weight;
            }

            if (tileWeightValue > 0)
            {
                // Exotic copies are left out of the deck entirely until the player has unlocked
                // exotic tiles. The total used for the ratio still includes their weight.
                if (tileWeight.Type.TypeId != ETileTypeId.VARIATION_EXOTIC || _exoticAllowed)
                {
                    int loopNb = Mathf.RoundToInt(((float)tileWeightValue / (float)_totalTileWeights) * (float)GameplayConfig.TILE_DECK_SIZE);
                    for (int i = 0; i < loopNb; i++)
                    {
                        _tileDeck.Add(tileWeight.Type);
                    }
                }
            }
        }

        _tileDeck.SeededShuffle(_seed);
    }

    /// <summary>
    /// Pairs each tile under this object with the tile at the same position on another face. The
    /// position comes from the tile's name: it reads the single character that follows "X: " and
    /// "Y: ". For example, a name containing "X: 3" and "Y: 5" maps to slot (3, 5).
    /// </summary>
    public void InitVisualCopyWithFace(GridFaceComponent face)
    {
        BaseTileComponent[] components = GetComponentsInChildren<BaseTileComponent>(true);
        foreach (var component in components)
        {
            int xIndex = int.Parse(component.name.Substring((component.name.IndexOf("X: ")+3), 1));
            int yIndex = int.Parse(component.name.Substring((component.name.IndexOf("Y: ")+3), 1));

            component.OnFaceCopy(face.GetSlotAt(xIndex, yIndex).Tile);
        }
    }

    /// <summary>
    /// Clears the visited flags that both group searches set. Without this, later searches would
    /// treat those slots as already grouped and skip them.
    /// </summary>
    public void ResetTracking()
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                if (_slotComponents[x][y].IsTracked)
                {
                    _slotComponents[x][y].IsTracked = false;
                }
            }
        }
    }

    public bool HasFocusTile()
    {
        return _focusWeights.Any(p => p.Value.TileOnGrid);
    }

    /// <summary>
    /// Replaces the tile in a random slot with a fresh reinforcement tile. The column is
    /// Random.value scaled by the column count. The row is Random.value scaled by 3 plus 1, so the
    /// top row 0 is never chosen. The grid's reinforcement counter is then decremented.
    /// </summary>
    public BaseTileComponent IntroduceReinforcementTile()
    {
        int xTileCoord = (int)(UnityEngine.Random.value * _slotComponents.Length);
        int yTileCoord = (int)(UnityEngine.Random.value * 3) + 1;

        BaseTileComponent reinforcementTile = BaseTileComponent.Create(DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.VARIATION_REINFORCEMENT));

        // The old tile is released before the new one is set, so the slot never holds two tiles.
        _slotComponents[xTileCoord][yTileCoord].ReleaseTile(true);
        _slotComponents[xTileCoord][yTileCoord].SetTile(reinforcementTile);
        _slotComponents[xTileCoord][yTileCoord].SetTileEnabled(true);

        reinforcementTile.OnGenerate();

        _gridManager.GridComponent.DecNumReinforcementTiles();

        return reinforcementTile;
    }

    /// <summary>
    /// Clears the focus flag on every tile, then marks every focus counter as not on the grid. This
    /// keeps the counters consistent with the board for HasFocusTile and ShouldSpawnFocus.
    /// </summary>
    public void ResetFocusTiles()
    {
        for (int y = GameplayConfig.GRID_SIZE - 1; y >= 0; --y)
        {
            for (int x = 0; x < GameplayConfig.GRID_SIZE; ++x)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (!slot.IsEmpty &&
                    slot.Tile.IsFocusTile)
                {
                    slot.Tile.IsFocusTile = false;
                }
            }
        }

        foreach (var pair in _focusWeights)
        {
            pair.Value.TileOnGrid = false;
        }
    }

    /// <summary>
    /// Only types that have a focus counter are affected. Any other type is ignored.
    /// </summary>
    public void SetHasFocusTile(TileType tileType)
    {
        FocusWeight focusWeight;
        if (_focusWeights.TryGetValue((int)tileType.TypeId, out focusWeight))
        {
            focusWeight.TileOnGrid = true;
        }
    }

    /// <summary>
    /// Returns a single chain of same-type, non-empty slots starting at rootSlot, as found by the
    /// depth-first search. The visited flags are cleared afterwards, so repeated calls are
    /// independent.
    /// </summary>
    public List<SlotComponent> FindLongestGroupBySlot(SlotComponent rootSlot, TileType tileSubType, bool includeDisabledTiles)
    {
        List<SlotComponent> foundSlots = RecursiveGroupedSlotSearch(rootSlot, tileSubType, includeDisabledTiles);
        ResetTracking();

        return foundSlots;
    }

    /// <summary>
    /// Gravity pass. Rows are scanned from the bottom (highest y) upward. For each empty slot, the
    /// slots above it in the same column are searched, nearest first, and the first droppable tile
    /// is moved down. Because lower rows are handled first, the hole a moved tile leaves above is
    /// filled later in the same pass. A tile that cannot drop is stepped over, so a droppable tile
    /// above it can still fall past.
    /// </summary>
    public void CheckForEmptySlotToFill()
    {
        for (int i = GameplayConfig.GRID_SIZE - 1; i >= 0; --i) // i = y
        {
            for (int j = 0; j < GameplayConfig.GRID_SIZE; ++j) // j = x
            {
                SlotComponent currentSlot = _slotComponents[j][i];

                if (currentSlot.IsEmpty)
                {
                    for (int n = currentSlot.Index.Y; n > 0; n--)
                    {
                        if (CheckForBlockToFill(currentSlot, _slotComponents[currentSlot.Index.X][n - 1]))
                        {
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Scans bottom-up and stops at the first reinforcement tile. With introduction true, it only
    /// reports that one exists. Otherwise it consumes that tile, and if the character's health is 0
    /// or less it queues one more reinforcement on the grid.
    /// </summary>
    public bool CheckForReinforcementTiles(bool introduction = false)
    {
        for (int i = GameplayConfig.GRID_SIZE - 1; i >= 0; --i) // i = y
        {
            for (int j = 0; j < GameplayConfig.GRID_SIZE; ++j) // j = x
            {
                SlotComponent currentSlot = _slotComponents[j][i];

                if (currentSlot.Tile is ReinforcementTileComponent)
                {
                    if (!introduction)
                    {
                        currentSlot.Tile.OnConnectivityConsume();

                        if (_characterComponent.Character.Health <= 0)
                        {
                            _gridManager.GridComponent.ReinforcementsToIntroduce++;
                            _gridManager.GridComponent.AddReinforcementTiles();
                        }
                    }

                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Triggers the bottom-drop on every tile in the bottom row that allows it, and returns how
    /// many did. The column count doubles as the bottom row index because the grid is square.
    /// </summary>
    public int CheckForDropOffTiles()
    {
        int bottomIndex = _slotComponents.Length-1;
        int dropOFfTilesCount = 0;

        for (int j = 0; j < _slotComponents.Length; j++)
        {
            SlotComponent slot = _slotComponents[j][bottomIndex];
            if (!slot.IsEmpty)
            {
                if (slot.Tile.CanDropBottom)
                {
                    slot.Tile.IsDroppingOffBottom = true;
                    slot.Tile.OnDropOffBottom();
                    dropOFfTilesCount++;
                }
            }
        }

        return dropOFfTilesCount;
    }

    /// <summary>
    /// A defeated character gets every tile deactivated. Otherwise each ordinary tile type gets its
    /// HasTarget flag updated: false when buffs or fight rules forbid its ability, and otherwise
    /// whatever the targeting controller reports from the character's cell. Wall, no-drop,
    /// reinforcement, blocking no-drop and exotic types are skipped and keep their current flag.
    /// </summary>
    public void DisableInvalidSlots()
    {
        if (_characterComponent.IsDefeated())
        {
            DeactivateTiles(false);
        }
        else
        {
            BoardCell cell = _characterComponent.Cell;

            foreach (var tileWeight in _characterComponent.Character.OffensiveSkills.TileDistribution)
            {
                if (tileWeight.Type.TypeId == ETileTypeId.VARIATION_WALL ||
                    tileWeight.Type.TypeId == ETileTypeId.VARIATION_NO_DROP ||
                    tileWeight.Type.TypeId == ETileTypeId.VARIATION_REINFORCEMENT ||
                    tileWeight.Type.TypeId == ETileTypeId.VARIATION_NO_DROP_BLOCKING ||
                    tileWeight.Type.TypeId == ETileTypeId.VARIATION_EXOTIC)
                {
                    continue;
                }

                if (!_characterComponent.BuffModifiers.CanUseAbilityType(tileWeight.Type.AbilityType) ||
                    !_stageManager.AdvancedFightRulesManager.PlayerCanUseAbility(tileWeight.Type.AbilityType))
                {
                    SetHasTarget(tileWeight.Type, false);
                    continue;
                }

                bool hasTarget = _stageManager.CommandManager.TargetController.HasTarget(cell, tileWeight.Type.TargetingType, tileWeight.Type.AbilityType);
                SetHasTarget(tileWeight.Type, hasTarget);
            }
        }
    }

    /// <summary>
    /// True as soon as any tile with an ability starts a chain of at least MIN_GROUP_SIZE. Tiles
    /// whose ability type is NONE are never a starting point.
    /// </summary>
    public bool HasPlayableMove(bool includeDisabledTiles)
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (slot.Tile != null && slot.Tile.TileType.AbilityType != AbilityType.NONE)
                {
                    var slots = FindLongestGroupBySlot(slot, slot.Tile.TileType, includeDisabledTiles);
                    if (slots.Count >= GameplayConfig.MIN_GROUP_SIZE)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    public void ActivateTiles()
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (!slot.IsEmpty)
                {
                    slot.Tile.OnGridActivate();
                }
            }
        }
    }

    public void Enable(bool enabled)
    {
        EnableTiles(enabled);
        _characterComponent.SetActive(enabled);
    }

    public void DeactivateTiles(TileType type)
    {
        if (CanBeDisabled == false) return;

        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (!slot.IsEmpty && slot.Tile.TileType == type)
                {
                    slot.Tile.OnGridDeactivate();
                }
            }
        }
    }

    public void DeactivateTiles(AbilityType abilityType)
    {
        if (CanBeDisabled == false) return;

        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (!slot.IsEmpty && slot.Tile.TileType.AbilityType == abilityType)
                {
                    slot.Tile.OnGridDeactivate();
                }
            }
        }
    }

    /// <summary>
    /// Highlighting stops the tiles of that ability from losing focus and asks them to connect,
    /// unless they are already connecting or connected. Un-highlighting restores focus loss and
    /// returns them to idle.
    /// </summary>
    public void HighlightTiles(AbilityType abilityType, bool highlight)
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (!slot.IsEmpty && slot.Tile.TileType.AbilityType == abilityType)
                {
                    slot.Tile.CanLoseFocus = !highlight;
                    if (highlight)
                    {
                        // Let's not request connect twice
                        if (slot.Tile.State != TileState.Connecting &&
                            slot.Tile.State != TileState.Connected)
                        {
                            slot.Tile.OnConnectivityConnect();
                        }
                    }
                    else
                    {
                        slot.Tile.Idle();
                    }
                }
            }
        }
    }

    /// <summary>
    /// The faceDisabled parameter is not read. Every non-empty tile is deactivated, unless
    /// CanBeDisabled is false.
    /// </summary>
    public void DeactivateTiles(bool faceDisabled = false)
    {
        if (CanBeDisabled == false) return;

        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (!slot.IsEmpty)
                {
                    slot.Tile.OnGridDeactivate();
                }
            }
        }
    }

    public void ClearTiles()
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (!slot.IsEmpty)
                {
                    slot.ReleaseTile(true);
                }
            }
        }
    }

    /// <summary>
    /// Matches on TypeId rather than on the TileType reference, and sets the flag on the slot
    /// rather than on the tile.
    /// </summary>
    public void SetHasTarget(TileType type, bool target)
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (!slot.IsEmpty)
                {
                    if(slot.Tile.TileType.TypeId == type.TypeId)
                    {
                        slot.HasTarget = target;
                    }
                }
            }
        }
    }

    /// <summary>
    /// NONE clears edge grouping on every tile. Any other value clears it only on tiles of a
    /// different ability type, so tiles of the given type keep their edge grouping.
    /// </summary>
    public void StopEdgeGroup(AbilityType type = AbilityType.NONE)
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (!slot.IsEmpty)
                {
                    if(type == AbilityType.NONE || (type != AbilityType.NONE && slot.Tile.TileType.AbilityType != type) )
                    {
                        slot.Tile.SetEdgeGrouping(false);
                    }
                }
            }
        }
    }

    public void GenerateMissingSlots()
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (slot.IsEmpty)
                {
                    // Generate a missing tile, because we have some
                    slot.InvokeTile(_characterComponent.State == CharacterState.Defeated, false, null, false, _focusAllowed);
                }
            }
        }
    }

    /// <summary>
    /// Compares this face's right-most column with the adjacent face's left-most column, row by
    /// row. Both sides are flagged as edge-grouped only when each side's chain reaches
    /// MIN_GROUP_SIZE and both slots have a target.
    /// </summary>
    public void CheckEdgeGroup(GridFaceComponent adjacentFace)
    {
        for (int y = 0; y < GameplayConfig.GRID_SIZE; y++)
        {
            SlotComponent slot = _slotComponents[GameplayConfig.GRID_SIZE - 1][y];
            SlotComponent adjacentSlot = adjacentFace.GetSlotAt(0, y);

            if (slot.CanGroupWith(adjacentSlot))
            {
                List<SlotComponent> group = FindLongestGroupBySlot(slot, slot.Tile.TileType, false);
                List<SlotComponent> adjacentGroup = adjacentFace.FindLongestGroupBySlot(adjacentSlot, adjacentSlot.Tile.TileType, false);

                if (group.Count >= GameplayConfig.MIN_GROUP_SIZE && adjacentGroup.Count >= GameplayConfig.MIN_GROUP_SIZE && slot.HasTarget && adjacentSlot.HasTarget)
                {
                    slot.Tile.SetEdgeGrouping(true);
                    adjacentSlot.Tile.SetEdgeGrouping(true);
                }
            }
        }
    }

    /// <summary>
    /// Does nothing unless a connection is in progress. LEFT pairs this face's column 0 with the
    /// neighbour's last column, and RIGHT pairs the reverse. On the neighbour's side, slots already
    /// in the connection are excluded from the search. A slot that fails the test loses edge
    /// grouping only if it is not itself part of the current connection.
    /// </summary>
    public void RefreshEdgeGroup(GridFaceComponent adjacentFace, BoardDirection.EBoardDirection direction)
    {
        if (_connectivityController.ConnectedSlots.Count < 1)
        {
            return;
        }

        if (direction != BoardDirection.EBoardDirection.LEFT && direction != BoardDirection.EBoardDirection.RIGHT)
        {
            throw new ArgumentException("Can't get face that is not LEFT or RIGHT.");
        }

        for (int y = 0; y < GameplayConfig.GRID_SIZE; y++)
        {
            SlotComponent slot;
            SlotComponent adjacentSlot;

            if (direction == BoardDirection.EBoardDirection.LEFT)
            {
                slot = _slotComponents[0][y];
                adjacentSlot = adjacentFace.GetSlotAt(GameplayConfig.GRID_SIZE - 1, y);
            }            
            else
            {
                slot = _slotComponents[GameplayConfig.GRID_SIZE - 1][y];
                adjacentSlot = adjacentFace.GetSlotAt(0, y);
            }


            if (slot.CanGroupWith(adjacentSlot))
            {
                List<SlotComponent> group = FindLongestGroupBySlot(slot, slot.Tile.TileType, false);
                List<SlotComponent> adjacentGroup = 
                    adjacentFace.FindLongestGroupBySlotWithConnectionCheck(adjacentSlot, adjacentSlot.Tile.TileType, false);

                if (group.Count >= GameplayConfig.MIN_GROUP_SIZE && adjacentGroup.Count >= GameplayConfig.MIN_GROUP_SIZE && slot.HasTarget && adjacentSlot.HasTarget)
                {
                    slot.Tile.SetEdgeGrouping(true);
                    adjacentSlot.Tile.SetEdgeGrouping(true);
                }
                else if (!_connectivityController.ConnectedSlots.Contains(slot))
                {
                    slot.Tile.SetEdgeGrouping(false);
                }
            }
        }
    }

    /// <summary>
    /// True while any slot is swapping or holds a tile in a busy state, meaning anything other than
    /// Idle, Disabled, Blocked or Dropping. Empty slots do not count.
    /// </summary>
    public bool IsDestroying()
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (slot.IsSwapping ||
                    (!slot.IsEmpty && 
                        (slot.Tile.State != TileState.Idle && 
                         slot.Tile.State != TileState.Disabled && 
                         slot.Tile.State != TileState.Blocked && 
                         slot.Tile.State != TileState.Dropping)))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same test as IsDestroying, except that an empty slot also counts as busy. The grid only
    /// reads as settled once every slot holds a tile.
    /// </summary>
    public bool IsGenerating()
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (slot.IsSwapping ||
                    slot.IsEmpty ||
                    (slot.Tile.State != TileState.Idle && 
                     slot.Tile.State != TileState.Disabled && 
                     slot.Tile.State != TileState.Blocked && 
                     slot.Tile.State != TileState.Dropping))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool IsSwapping()
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];

                if (slot.IsSwapping)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// True when any bottom-row tile could still drop off the board. This is the same condition
    /// CheckForDropOffTiles acts on, but nothing is triggered here.
    /// </summary>
    public bool IsEvaluatingDropoff()
    {
        int bottomIndex = GameplayConfig.GRID_SIZE-1;
        for (int j = 0; j < GameplayConfig.GRID_SIZE; j++) // j = x
        {
            SlotComponent slot = _slotComponents[j][bottomIndex];
            if(!slot.IsEmpty && slot.Tile.CanDropBottom)
            {
                return true;
            }
        }

        return false;
    }

    public SlotComponent GetSlotAt(int x, int y)
    {
        return _slotComponents[x][y];
    }

    /// <summary>
    /// Draws the front card of the deck and rebuilds the deck when it is empty. An exotic card
    /// becomes a random exotic type only if the grid manager allows one, the board holds fewer
    /// exotic tiles than the fight's maximum, and the target slot is not in the bottom row.
    /// Otherwise the draw moves past exotic cards to the first other type.
    /// </summary>
    public TileType GetRandomTileType(Point index = null)
    {
        if (_tileDeck.Count <= 0)
            CreateTileDeck();
        
        int tileIndex = 0;

        TileType type = _tileDeck[tileIndex];
        if (type.TypeId == ETileTypeId.VARIATION_EXOTIC)
        {
            int nbExoticTilesInGrid = 0;
            for(int i = 0; i < _slotComponents.Length; i++)
            {
                if(_slotComponents[i] == null)
                {
                    continue;
                }

                for (int j = 0; j < _slotComponents[i].Length; j++)
                {
                    SlotComponent slot = _slotComponents[i][j];
                    if(slot != null && slot.Tile != null && slot.Tile.TileType != null && slot.Tile.TileType.IsExotic)
                    {
                        nbExoticTilesInGrid++;
                    }
                }
            }

            if (_gridManager.CanGenerateExoticTile() && nbExoticTilesInGrid < _stageManager.AdvancedFightRulesManager.MaxExoticTilesPerBoard && (index == null || (index != null && index.Y < GameplayConfig.GRID_SIZE - 1)))
            {
                type = _gridManager.GetRandomExoticTileType();
            }
            else
            {
                while (type.TypeId == ETileTypeId.VARIATION_EXOTIC)
                {
                    tileIndex++;

                    // Running off the end appends a fresh deck to the current cards and reshuffles
                    // them all. The scan then restarts from the front.
                    if (tileIndex >= _tileDeck.Count)
                    {
                        CreateTileDeck(_tileDeck);
                        tileIndex = 0;
                    }

                    type = _tileDeck[tileIndex];
                }
            }
        }
        
        // Only the drawn position is removed. Exotic cards that were skipped stay in the deck.
        _tileDeck.RemoveAt(tileIndex);

        return type;
    }

    /// <summary>
    /// Adds the connection's force to the type's cleared total. The &amp;= clears TileOnGrid when
    /// the connection consumed a focus tile and leaves it unchanged otherwise.
    /// </summary>
    public void UpdateFocusWeight(ConnectionInfo connection)
    {
        FocusWeight focusWeight;
        if (_focusWeights.TryGetValue((int)connection.Type.TypeId, out focusWeight))
        {
            focusWeight.TilesClearedTotal += connection.Force;
            focusWeight.TileOnGrid &= !connection.ConsumedFocus;
        }
    }

    public bool ShouldSpawnFocus(TileType tileType)
    {
        // Counts the types currently marked as having a focus tile on the grid. Once that count
        // reaches the configured maximum per grid, no type may spawn another.
        var hasFocusTileOnBoard = _focusWeights.Where(f => f.Value.TileOnGrid).Count() >= DataManager.Instance.GameConfiguration.GameplayConfiguration.MaxFocusTilesPerGrid;
        FocusWeight focusWeight;

        if(hasFocusTileOnBoard == false && _focusWeights.TryGetValue((int)tileType.TypeId, out focusWeight))
        {
            return focusWeight.ShouldSpawnFocus();
        }

        return false;
    }

    private void EnableTiles(bool enabled)
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                SlotComponent slot = _slotComponents[x][y];
                slot.SetTileEnabled(enabled);
            }
        }
    }

    /// <summary>
    /// Moves the tile from bufferSlot down into emptySlot and plays its drop. It returns true only
    /// when a move happened, which tells the caller to stop searching that column. An empty or
    /// non-droppable buffer returns false, so the caller keeps looking higher.
    /// </summary>
    private static bool CheckForBlockToFill(SlotComponent emptySlot, SlotComponent bufferSlot)
    {
        if (bufferSlot == null || emptySlot == null)
        {
            return false;
        }

        // The tile is released from the buffer without the flag ClearTiles passes, and only after
        // that is it set in the empty slot.
        if(!bufferSlot.IsEmpty && bufferSlot.Tile.CanDrop)
        {
            var tile = bufferSlot.Tile;
            bufferSlot.ReleaseTile(false);
            emptySlot.SetTile(tile);
            tile.OnDrop();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Like FindLongestGroupBySlot, but it also skips slots already in the current connection. If
    /// the root itself is connected, the result is an empty list.
    /// </summary>
    private List<SlotComponent> FindLongestGroupBySlotWithConnectionCheck(SlotComponent rootSlot, TileType tileSubType, bool includeDisabledTiles = false)
    {
        if (_connectivityController.IsSlotAlreadyConnected(rootSlot))
        {
            return new List<SlotComponent>();
        }

        List<SlotComponent> foundSlots = RecursiveGroupedSlotSearch(rootSlot, tileSubType, includeDisabledTiles, true);
        ResetTracking();

        return foundSlots;
    }

    /// <summary>
    /// Depth-first search over all 8 neighbours, including diagonals. It returns rootSlot followed
    /// by the longest chain found through any single neighbour, not the whole connected group.
    /// Visited flags stay set across sibling branches, so a slot reached by one branch is not
    /// reused by a later one. For example, with same-type tiles at (0,0), (1,0) and (2,0), starting
    /// at (0,0): (1,0) returns [(1,0),(2,0)], and the root prepends itself to give 3.
    /// </summary>
    private List<SlotComponent> RecursiveGroupedSlotSearch(SlotComponent rootSlot, TileType tileSubType, bool includeDisabledTiles = false, bool applyConnectionCheck = false)
    {
        List<SlotComponent> foundSlots = new List<SlotComponent>();

        rootSlot.IsTracked = true;

        for (int y = -1; y < 2; y++)
        {
            for (int x = -1; x < 2; x++)
            {
                if (x == 0 && y == 0)
                {
                    continue;
                }

                Point currentIndex = rootSlot.Index + new Point(x, y);
                if (currentIndex.X < 0 || currentIndex.Y < 0 || currentIndex.X >= GameplayConfig.GRID_SIZE || currentIndex.Y >= GameplayConfig.GRID_SIZE)
                {
                    // Chosen position is out of bounds, skip
                    continue;
                }

                SlotComponent slot = _slotComponents[currentIndex.X][currentIndex.Y];
                // Slots that belong to another face are also rejected, so a search never crosses
                // to a neighbouring face.
                if (slot.IsTracked ||
                    (applyConnectionCheck && _connectivityController.IsSlotAlreadyConnected(slot)) ||
                    slot.IsEmpty ||
                    tileSubType.TypeId != slot.Tile.TileType.TypeId ||
                    (!includeDisabledTiles && slot.Tile.IsDisabled) ||
                    slot.Face != this)
                {
                    // Chosen position already part of the group, has an invalid type or tile disabled (i.e. WALL), skip
                    continue;
                }

                List<SlotComponent> groupedIndexes = RecursiveGroupedSlotSearch(slot, tileSubType, includeDisabledTiles, applyConnectionCheck);

                // Only a strictly longer chain replaces the current best. On a tie, the neighbour
                // visited first (top-left order) is kept.
                if (foundSlots.Count < groupedIndexes.Count)
                {
                    foundSlots = groupedIndexes;
                }
            }
        }

        foundSlots.Insert(0, rootSlot);

        return foundSlots;
    }

    /// <summary>
    /// Breadth-first collection of every same-type slot linked to rootSlot that is not already
    /// connected. Each entry pairs the parent slot it was reached from (Item1, null for the root)
    /// with the slot itself (Item2). Unlike the depth-first search, disabled tiles are not
    /// excluded. Visited flags are left set on return.
    /// </summary>
    public void AllLinkedSlotsBreadthFirst(SlotComponent rootSlot, TileType tileSubType, GridFaceComponent previousFace, List<Tuple<SlotComponent, SlotComponent>> slots, out int nextComboIndex)
    {
        var queue = new Queue<Tuple<SlotComponent, SlotComponent>>();
        queue.Enqueue(new Tuple<SlotComponent, SlotComponent>(null, rootSlot));
        slots.Add(new Tuple<SlotComponent, SlotComponent>(null, rootSlot));

        rootSlot.IsTracked = true;

        while (queue.Count != 0)
        {
            Tuple<SlotComponent, SlotComponent> current = queue.Dequeue();
            
            for (int y = -1; y < 2; y++)
            {
                for (int x = -1; x < 2; x++)
                {
                    if (x == 0 && y == 0)
                    {
                        continue;
                    }

                    Point currentIndex = current.Item2.Index + new Point(x, y);
                    if (currentIndex.X < 0 || currentIndex.Y < 0 || currentIndex.X >= GameplayConfig.GRID_SIZE || currentIndex.Y >= GameplayConfig.GRID_SIZE)
                    {
                        // Chosen position is out of bounds, skip
                        continue;
                    }

                    SlotComponent slot = _slotComponents[currentIndex.X][currentIndex.Y];
                    if (slot.IsTracked ||
                        _connectivityController.IsSlotAlreadyConnected(slot) ||
                        slot.IsEmpty ||
                        tileSubType.TypeId != slot.Tile.TileType.TypeId ||
                        slot.Face != this)
                    {
                        // Chosen position already part of the group or has an invalid type, skip
                        continue;
                    }

                    var tuple = new Tuple<SlotComponent, SlotComponent>(current.Item2, slot);
                    queue.Enqueue(tuple);
                    slots.Add(tuple);
                    // Marking the slot when it is queued, rather than when it is dequeued, keeps a
                    // slot from being added twice through two neighbours.
                    slot.IsTracked = true;
                }
            }
        }

        // Finds the first collected slot, in breadth-first order, that is edge-grouped toward a
        // face other than previousFace. Column 0 points LEFT and any other column points RIGHT.
        // For example, a combo arriving from the left neighbour skips a grouped slot at X = 0 and
        // picks one on the right edge. The result stays -1 when there is none.
        nextComboIndex = -1;
        for (int i = 0; i < slots.Count; i++)
        {
            var slot = slots[i].Item2;
            if (slot.Tile.IsEdgeGrouping)
            {
                var dir = slot.Index.X == 0 
                    ? BoardDirection.EBoardDirection.LEFT 
                    : BoardDirection.EBoardDirection.RIGHT;
                var adjacentFace = _gridManager.GridComponent.GetAdjacentFace(slot.Face, dir);
                if (adjacentFace != previousFace)
                {
                    nextComboIndex = i;
                    break;
                }
            }
        }
    }

    public void EnableTileTooltips(bool enable)
    {
        for (int x = 0; x < _slotComponents.Length; x++)
        {
            for (int y = 0; y < _slotComponents[x].Length; y++)
            {
                // This dereferences each slot's tile directly, so it assumes every slot currently
                // holds a tile.
                _slotComponents[x][y].Tile.SetTooltipComponentActive(enable);
            }
        }
    }
}
