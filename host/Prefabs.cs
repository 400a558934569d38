/*
 * Builds the game's prefabs in code from their load paths and caches them. Load looks a path up in
 * the cache and, on a miss, has Make create a root named after the path's last segment and add the
 * components and children that path needs; Blank.Fill then fills the serialized fields of the
 * result. The result is cached even when it is null. Make matches known paths exactly, treats tile
 * and character paths by prefix, and keeps any other path only when its name starts with
 * "Prefab_". Create and With build roots outside the cache, and Clear empties the cache so later
 * loads build anew.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Host
{
    /// <summary>The prefabs the game loads by path, from Resources or an asset bundle (EngineHost.ResourceLoader).</summary>
    public static class Prefabs
    {
        /// <summary>
        /// Keyed by the exact path. A null value is stored for a path Make rejects, so TryGetValue
        /// finds it and Load returns null again without calling Make.
        /// </summary>
        private static readonly Dictionary<string, GameObject> _made = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            GameObject prefab;
            // The default string comparer is ordinal and case-sensitive, so two spellings of a
            // path differing only in case are separate entries, and only the exact spelling
            // matches a case in Make.
            if (!_made.TryGetValue(path, out prefab))
            {
                prefab = Make(path);
                if (prefab != null)
                {
                    // Runs after Make has added every component and child, so the fill sees the
                    // finished prefab. A null result skips this step but is still cached below.
                    Blank.Fill(prefab);
                }
                _made[path] = prefab;
            }
            return prefab;
        }

        /// <summary>A prefab root: outside the scene, its scripts get no messages until it is instantiated.</summary>
        public static GameObject Create(string name)
        {
            return EngineHost.CreatePrefab(name);
        }

        /// <summary>A prefab holding T, its serialized fields filled.</summary>
        public static GameObject With<T>(string name) where T : Component
        {
            GameObject prefab = Create(name);
            // T is added before Fill so that its serialized fields are among those filled.
            prefab.AddComponent<T>();
            Blank.Fill(prefab);
            return prefab;
        }

        private static GameObject Make(string path)
        {
            // The name is the text after the last '/': "Gameplay/Prefabs/Prefab_Slot" gives
            // "Prefab_Slot". For a path with no '/', LastIndexOf returns -1, so the whole path
            // becomes the name. The default branch tests this name for "Prefab_".
            GameObject prefab = Create(path.Substring(path.LastIndexOf('/') + 1));
            // Known paths must match exactly; any other path goes to the default branch.
            switch (path)
            {
                case "Tech/Prefabs/Boot/Prefab_LoadingScreen":
                    LoadingScreenComponent screen = prefab.AddComponent<LoadingScreenComponent>();
                    screen.LoadingRoot = Blank.Child("LoadingRoot", prefab.transform);
                    screen.LoadingRoot.AddComponent<UIButton>();
                    UILabel tap = Blank.Make<UILabel>("_tapLabel", prefab.transform);
                    tap.gameObject.AddComponent<UILocalize>().key = "UI_Loading_TapToContinue";
                    // The label is stored on the screen through Blank.Set, by the field name
                    // "_tapLabel", which is also the child's name.
                    Blank.Set(screen, "_tapLabel", tap);
                    break;
                case "Tech/Prefabs/Boot/Prefab_TimeTracker":
                    prefab.AddComponent<TimeTracker>();
                    break;
                case "Tech/Prefabs/Audio/Prefab_AudioManager":
                    prefab.AddComponent<AudioManager>();
                    break;
                case "Tech/Prefabs/Audio/Prefab_SFXController":
                    prefab.AddComponent<SFXManager>();
                    // Besides the component, the root is registered under the key "SFXController";
                    // MasterAudio below uses a CRegistryKey constant instead of a string.
                    Blank.Registered(prefab, "SFXController");
                    break;
                case "Tech/Prefabs/Audio/MasterAudio":
                    prefab.AddComponent<MasterAudio>();
                    Blank.Registered(prefab, CRegistryKey.MasterAudio);
                    break;
                case "Tech/Prefabs/WorldData":
                    prefab.AddComponent<WorldDataComponent>();
                    break;
                case "Tech/Prefabs/Prefab_board":
                    prefab.tag = Board.BOARD_TAG;
                    Board board = prefab.AddComponent<Board>();
                    // The cell is a separate prefab root made by Create. It is neither a child of
                    // the board nor cached in _made, so it gets its own Fill two lines below.
                    board.BoardCellPrefab = Create("Prefab_BoardCell");
                    board.BoardCellPrefab.AddComponent<BoardCell>();
                    Blank.Fill(board.BoardCellPrefab);
                    // On the layer the board's ray casts take (the cell's collider takes it up).
                    board.BoardCellPrefab.layer = LayerMask.NameToLayer("board");
                    // The cell anchors, named in column-major order (2 rows of 4 columns, the columns along x, 2 apart),
                    // and the bench seats.
                    board.BoardCellAnchorsPrefab = Create("Prefab_BoardCellAnchors");
                    for (int i = 0; i < 8; i++)
                    {
                        // Because i / 2 is integer division, i = 0 and 1 share x = -3 with z = -1
                        // and 1, i = 2 and 3 share x = -1, and so on up to i = 7 at (3, 0, 1). In
                        // all, x runs -3, -1, 1, 3 and z runs -1, 1.
                        Blank.Child("Anchor_" + i, board.BoardCellAnchorsPrefab.transform).transform.localPosition = new Vector3(i / 2 * 2f - 3f, 0f, i % 2 * 2f - 1f);
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        // The four bench seats are only named and tagged "Bench"; no position is
                        // set for them here.
                        Blank.Child("Bench_" + i, board.BoardCellAnchorsPrefab.transform).tag = "Bench";
                    }
                    break;
                case "Gameplay/Prefabs/GridAnimatedElements/Prefab_Intro3DCube":
                    prefab.AddComponent<Animator>();
                    break;
                case "Gameplay/Prefabs/Prefab_GameSceneGrid":
                    prefab.AddComponent<GridComponent>();
                    prefab.AddComponent<InGameInputs>();
                    // The grid root is registered under "Grid", and GridAnimatorComponent goes on
                    // a separate child rather than on the root.
                    Blank.Registered(prefab, "Grid");
                    Blank.Child("GridAnimator", prefab.transform).AddComponent<GridAnimatorComponent>();
                    break;
                case "Gameplay/Prefabs/Prefab_Slot":
                    prefab.AddComponent<SlotComponent>();
                    break;
                case "Prefab_SkillTileIconsInfo":
                    prefab.AddComponent<SkillTileIconsInfo>();
                    Blank.Registered(prefab, "SkillTileIconsInfo");
                    break;
                case "GUI/Prefabs/Prefab_HUD_Anchors":
                    // A sparkle anchor for each row and column of the grid.
                    HUDAnchorsComponent hudAnchors = prefab.AddComponent<HUDAnchorsComponent>();
                    // Both arrays have one slot per grid index, filled in step with children named
                    // Row_i and Column_i; a GRID_SIZE of 6, for instance, would make 12 children.
                    hudAnchors.RowGridSparkleAnchors = new Transform[GameplayConfig.GRID_SIZE];
                    hudAnchors.ColumnGridSparkleAnchors = new Transform[GameplayConfig.GRID_SIZE];
                    for (int i = 0; i < GameplayConfig.GRID_SIZE; i++)
                    {
                        hudAnchors.RowGridSparkleAnchors[i] = Blank.Child("Row_" + i, prefab.transform).transform;
                        hudAnchors.ColumnGridSparkleAnchors[i] = Blank.Child("Column_" + i, prefab.transform).transform;
                    }
                    break;
                case "Gameplay/Prefabs/Prefab_Character_HUD":
                    // The buff icons' places: a group for each count of buffs a character may hold.
                    Transform anchors = Blank.Child("Anchors", prefab.transform).transform;
                    // The count is read from DataManager when this path is first loaded, so that
                    // data must be ready by then, and the cached prefab keeps the count until
                    // Clear. With a maximum of 3, this makes Anchor1 holding BuffIcon1, Anchor2
                    // holding BuffIcon1–2 and Anchor3 holding BuffIcon1–3, six icons in all. A
                    // maximum below 1 leaves Anchors empty.
                    for (int count = 1; count <= DataManager.Instance.GameConfiguration.GameplayConfiguration.MaxBuffsAtSameTime; count++)
                    {
                        Transform anchor = Blank.Child("Anchor" + count, anchors).transform;
                        for (int i = 1; i <= count; i++)
                        {
                            Blank.Child("BuffIcon" + i, anchor);
                        }
                    }
                    // The component is added only after its anchors exist, and its _anchorsRoot
                    // field is set by name to the Anchors child.
                    Blank.Set(prefab.AddComponent<UICharacterHUDComponent>(), "_anchorsRoot", anchors);
                    break;
                case "GUI/Prefabs/Prefab_Character_Health":
                    prefab.AddComponent<CharacterHealthComponent>();
                    break;
                case "GUI/Prefabs/Prefab_Cell_RankReward":
                    prefab.AddComponent<UIRankRewardCellComponent>();
                    break;
                case "Environments/Prefabs/Prefab_CharacterPlacement":
                    // No component goes on this root; each of its two holder children is
                    // registered under its own name.
                    Blank.Registered(Blank.Child("PlayerCharactersHolder", prefab.transform), "PlayerCharactersHolder");
                    Blank.Registered(Blank.Child("AICharactersHolder", prefab.transform), "AICharactersHolder");
                    break;
                default:
                    // A tile (TileType.Prefab).
                    if (path.StartsWith("Gameplay/Prefabs/Tiles/"))
                    {
                        // Like the buff anchors, this reads DataManager, so tile data must be
                        // loaded before a tile path is first requested.
                        AddTileComponent(prefab, path);
                        Clips.Tile(prefab.AddComponent<Animation>());
                        // BG and Icon are separate child sprite renderers under the tile root.
                        Blank.Child("BG", prefab.transform).AddComponent<SpriteRenderer>();
                        Blank.Child("Icon", prefab.transform).AddComponent<SpriteRenderer>();
                        break;
                    }
                    // A character's model (CharacterSkin.PrefabPath); any other prefab is a blank object (effects).
                    if (!path.StartsWith("Characters/Prefabs/"))
                    {
                        // This return skips the common one below, and a null here is cached by
                        // Load. For example, "Effects/Prefab_Spark" keeps its blank root, while
                        // "Effects/Spark" yields null.
                        return prefab.name.StartsWith("Prefab_") ? prefab : null;
                    }
                    // Its menu model (the tavern's and the prefight's).
                    if (path.EndsWith("_menu"))
                    {
                        prefab.AddComponent<CharacterMenuComponent>();
                        break;
                    }
                    // The model under it plays the fighter's clips; their events go to its AnimationEventHelper.
                    prefab.AddComponent<CharacterComponent>();
                    GameObject model = Blank.Child("Model", prefab.transform);
                    // The Animator goes on the Model child, and a reference to it is stored on the
                    // root's CharacterAnimatorComponent.
                    prefab.AddComponent<CharacterAnimatorComponent>().CharacterAnimator = model.AddComponent<Animator>();
                    // GetComponent fetches the Animator added just above, and its controller comes
                    // from Clips.Fighter.
                    model.GetComponent<Animator>().runtimeAnimatorController = Clips.Fighter();
                    model.AddComponent<AnimationEventHelper>();
                    Blank.Child("ParticleAnchor", prefab.transform);
                    break;
            }
            // Every case that breaks, including tiles, menu models and fighters, returns the root
            // built above.
            return prefab;
        }

        /// <summary>The scripts of the tiles with no ability, by their type: the exotic tiles, the reinforcement and the obstacles.</summary>
        private static readonly Dictionary<ETileTypeId, System.Type> TileScripts = new Dictionary<ETileTypeId, System.Type>
        {
            { ETileTypeId.EXOTIC_EXTRA_DOUBLOONS, typeof(ExtraDoubloonsTileComponent) },
            { ETileTypeId.EXOTIC_EXTRA_STONES, typeof(ExtraStonesTileComponent) },
            { ETileTypeId.EXOTIC_EXTRA_ACTION, typeof(ExtraActionTileComponent) },
            { ETileTypeId.EXOTIC_HEALING_POTION, typeof(HealingPotionTileComponent) },
            { ETileTypeId.EXOTIC_XENOLITH, typeof(XenolithTileComponent) },
            { ETileTypeId.VARIATION_REINFORCEMENT, typeof(ReinforcementTileComponent) },
            { ETileTypeId.VARIATION_GARBAGE, typeof(GarbageTileComponent) },
            { ETileTypeId.VARIATION_NO_DROP, typeof(NoDropTileComponent) },
            { ETileTypeId.VARIATION_NO_DROP_BLOCKING, typeof(NoDropBlockingTileComponent) },
            { ETileTypeId.VARIATION_WALL, typeof(WallTileComponent) },
        };

        /// <summary>
        /// A tile's script: a tile type with no ability has its own (an exotic tile's with the label showing its reward);
        /// any other tile is a gameplay tile.
        /// </summary>
        private static void AddTileComponent(GameObject prefab, string path)
        {
            // Only tile types with AbilityType.None are searched, matched by their Prefab path.
            // FirstOrDefault gives null when none matches.
            TileType type = DataManager.Instance.TileTypeDatabase.GetTileTypesByAbility(AbilityType.None).FirstOrDefault(t => t.Prefab == path);
            // A path with no such type, or a no-ability type missing from TileScripts, falls back
            // to GameplayTileComponent.
            if (type == null || !TileScripts.ContainsKey(type.TypeId))
            {
                prefab.AddComponent<GameplayTileComponent>();
                return;
            }
            // AddComponent(Type) returns the new component, and only one deriving from
            // BaseExoticTileComponent gets the Reward label child.
            if (prefab.AddComponent(TileScripts[type.TypeId]) is BaseExoticTileComponent)
            {
                Blank.Child("Reward", prefab.transform).AddComponent<UILabel>();
            }
        }

        internal static void Clear()
        {
            // Only the cache is emptied; prefabs already handed out are not touched here. The next
            // Load of each path builds a new prefab.
            _made.Clear();
        }
    }
}
