using System.Collections.Generic;
using System.Linq;
using Lorrorio.Boot;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.MessageBox;
using Lorrorio.SabersEdge.Notifier;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Social;
using Lorrorio.SabersEdge.Store;
using Lorrorio.SabersEdge.TimeLimitedEvents;
using Lorrorio.SabersEdge.Tutorial;
using Lorrorio.SabersEdge.Tutorial.Action;
using Lorrorio.SabersEdge.Tutorial.SuccessCondition;
using Lorrorio.SabersEdge.Tutorial.UnlockCondition;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The scenes the game loads, each with the root objects the code looks up in it (EngineHost.SceneLoader).
    /// Any other name is a region's world map scene (Region.Prefab) or an encounter's environment (Location.Environment).
    /// </summary>
    public static class Scenes
    {
        public const string First = "BootScene";

        /// <summary>The world's tutorials that hold steps (the data's scenario type ids).</summary>
        private const string MultiplayerTutorial = "ScenarioType_Multiplayer";
        private const string TrainingTutorial = "ScenarioType_Training";

        public static void Load(string name)
        {
            switch (name)
            {
                case First:
                    Blank.Make<BootScene>("BootScene");
                    break;
                case Scene.LoginScene:
                    Boot(BootComponent.BootProcedures.Start);
                    Blank.Make<LoginView>("LoginView");
                    Popups();
                    BundleLoadingBar();
                    break;
                case Scene.AudioScene:
                    Audio();
                    break;
                case Scene.WorldGameScene:
                    Boot(BootComponent.BootProcedures.WorldOverview);
                    Popups();
                    World();
                    Tutorials(true);
                    break;
                case Scene.MainGameScene:
                    Boot(BootComponent.BootProcedures.MainGame);
                    Popups();
                    Fight();
                    Tutorials(false);
                    break;
                case Scene.WorldLoaderScene:
                    Boot(BootComponent.BootProcedures.WorldLoader);
                    break;
                case Scene.GatchaIntroScene:
                    Blank.Registered(Blank.Child(name, null), name);
                    break;
                case Scene.GatchaScene:
                    // The chest a loot pack's draw opens.
                    Blank.Registered(Blank.Make<GatchaChestComponent>(name).gameObject, name);
                    break;
                default:
                    // A region's world map scene registers its root; an encounter's environment scene its settings, with a blank intro clip.
                    if (DataManager.Instance.RegionDatabase.Regions.Exists(region => region.Prefab == name))
                    {
                        RegionMap(Blank.Registered(Blank.Child(name, null), "Region"), name);
                    }
                    else if (DataManager.Instance.LocationDatabase.Locations.Any(location => location.Environment == name))
                    {
                        EnvironmentSettingsComponent environment = Blank.Make<EnvironmentSettingsComponent>("EnvironmentSettings");
                        environment.StageIntroClips = new[] { new AnimationClip { length = 0.1f } };
                        Blank.Registered(environment.gameObject, "EnvironmentSettings");
                    }
                    break;
            }
            Blank.FillMade();
            // What a panel's own prefab sets that a blank fill cannot know: a rarity row (in an open panel or a closed one) holds six gems.
            foreach (UIRarityPanelComponent rarity in Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.parent == null).SelectMany(root => root.GetComponentsInChildren<UIRarityPanelComponent>(true)))
            {
                if (rarity.transform.Find("Gem_0") != null)
                {
                    continue;
                }
                UISprite[] gems = new UISprite[6];
                for (int i = 0; i < gems.Length; i++)
                {
                    gems[i] = Blank.Make<UISprite>("Gem_" + i, rarity.transform);
                }
                Blank.Set(rarity, "_rarityGems", gems);
            }
        }

        private static void Boot(BootComponent.BootProcedures procedure)
        {
            Blank.Make<BootComponent>("_BootStep").BootProcedureType = procedure;
        }

        private static void Popups()
        {
            Blank.Registered(Blank.Make<UIPopup>("Popup").gameObject, "Popup");
            Blank.Make<UIPopupConnectionError>("PopupConnectionError");
        }

        /// <summary>
        /// The scene's tutorials: a manager for each tutorial scenario type of the data, with no steps and no conditions
        /// (those are scene content), so the scene's first show-tutorial event records each as done. The world's
        /// multiplayer and training tutorials hold the steps that are a job's only way in: the multiplayer one (skipped
        /// for a named player) waits for the event's panel, then opens the name popup until it closes; the training one,
        /// once the multiplayer one is done, claims the starter kit, with no gift popup. The fight holds neither.
        /// </summary>
        private static void Tutorials(bool world)
        {
            Transform tutorials = Blank.Child("Tutorials", null).transform;
            var managers = new Dictionary<string, GameObject>();
            foreach (ScenarioType scenario in DataManager.Instance.ScenarioTypeDatabase.ScenarioTypes.Where(s => world || (s.Id != MultiplayerTutorial && s.Id != TrainingTutorial)))
            {
                TutorialStepManager manager = Blank.Make<TutorialStepManager>(scenario.Name, tutorials);
                Blank.Set(manager, "_tutorialId", scenario.Id);
                managers[scenario.Id] = manager.gameObject;
            }
            if (!world)
            {
                return;
            }
            GameObject multiplayer = managers[MultiplayerTutorial];
            multiplayer.AddComponent<SkipConditionPlayerNameAlreadySet>();
            Step(multiplayer, typeof(SuccessConditionMultiplayerPopupOpened));
            Step(multiplayer, typeof(MultiplayerChoseName), typeof(SuccessConditionNameCreationPopupClosed));
            GameObject training = managers[TrainingTutorial];
            Blank.Set(training.AddComponent<TutorialDone>(), "_tutorialId", MultiplayerTutorial);
            RequestReward reward = Step(training, typeof(RequestReward), typeof(SuccessConditionWaitForMessage)).GetComponent<RequestReward>();
            Blank.Set(reward, "_rewardId", "Reward_Starter_Kit");
            Blank.Set(reward, "_showPopup", false);
        }

        /// <summary>A tutorial's next step, saved inactive: the parts given, and the callback its success condition ends it by.</summary>
        private static GameObject Step(GameObject tutorial, params System.Type[] parts)
        {
            GameObject step = Blank.Child("Step_" + tutorial.transform.childCount, tutorial.transform);
            step.SetActive(false);
            step.AddComponent<EndTutorialStepCallback>();
            foreach (System.Type part in parts)
            {
                step.AddComponent(part);
            }
            return step;
        }

        /// <summary>The fight: the gameplay manager, the fight UI and the end of game screens.</summary>
        private static void Fight()
        {
            GameObject camera = Blank.Child("Main Camera", null);
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            GameObject stageCamera = Blank.Make<StageCameraComponent>("StageCamera").gameObject;
            stageCamera.tag = "Stage_Camera";
            stageCamera.AddComponent<Camera>();
            Blank.Make<TacticalCameraComponent>("TacticalCamera", stageCamera.transform);
            GameObject anchor = Blank.Make<CameraCutControllerComponent>("StageCameraAnchor").gameObject;
            anchor.tag = "Stage_Camera_Anchor";
            Blank.Child(ECameraType.Standard.Name, anchor.transform);
            // The top view's: above the board, looking down on it.
            Transform tactical = Blank.Child(ECameraType.Tactical.Name, anchor.transform).transform;
            tactical.position = new Vector3(0f, 12f, 0f);
            tactical.rotation = Quaternion.Euler(90f, 0f, 0f);
            // The camera the grid's effects show under (combos across faces, what an exotic tile gave).
            Blank.Registered(Blank.Make<Camera>("GridFX_Camera").gameObject, "GridFX_Camera");
            PuzzleCameraComponent puzzleCamera = Blank.Make<PuzzleCameraComponent>("PuzzleCamera");
            // The grid's camera turns about the pivot, and peeks at a side face when the device tilts.
            puzzleCamera.cameraGO = Blank.Make<Camera>("PuzzleCameraView", puzzleCamera.transform).gameObject;
            puzzleCamera.cameraGO.AddComponent<GridTiltTrackingComponent>();
            puzzleCamera.doorCameraGO = Blank.Make<Camera>("DoorCamera").gameObject;
            Blank.Make<GameplayManager>("GameplayManager");
            // The fight's spawn pools, with the effects the code spawns from them by name.
            Pool(Pools.InGameUI, Prefabs.With<HealthTextComponent>("Prefab_Text"), Prefabs.With<UIBuffIconComponent>("Prefab_StunInGame"));
            Pool(Pools.Tile, Prefabs.With<FocusComponent>("Prefab_FocusFX"), Prefabs.With<LinkComponent>("Prefab_LinkFX"), Prefabs.With<ClearingComponent>("Prefab_ClearingFX"));
            // The grid's: the combo effects by faces crossed, and the glow of a focus tile by its ability.
            Pool(Pools.VFXGrid, Enumerable.Range(1, 3).Select(faces => ComboEffect("Prefab_FX_Grid_Combo_0" + faces))
                .Concat(new[] { "Yellow", "Red", "Green", "Blue" }.Select(colour => Prefabs.Create("Prefab_FX_SkillTiles_idle_" + colour))).ToArray());
            IEnumerable<SpecialType> specials = DataManager.Instance.SpecialTypeDatabase.SpecialTypes;
            // The specials' and the weapons' (one a level of attack) cast and hit effects.
            IEnumerable<WeaponType> weapons = ServiceLocator.Get<IDataService>().WeaponTypes;
            Pool(Pools.VFXAttack, specials.Select(special => special.VfxCastPrefab).Concat(weapons.SelectMany(weapon => weapon.VfxAttackPrefabs)).Distinct().Select(Prefabs.Create).ToArray());
            Pool(Pools.VFXHit, specials.Select(special => special.VfxTargetPrefab).Concat(weapons.SelectMany(weapon => weapon.VfxHitPrefabs)).Distinct().Select(Prefabs.Create).ToArray());
            Pool(Pools.VFXExotic, new[] { "ExtraDoubloons", "ExtraStones", "ExtraAction", "HealingPotion", "Xenolith" }.Select(exotic => ExoticEffect("Prefab_FX_Exotic_" + exotic)).ToArray());
            // The characters' effects: combo glows and sparkles, the defence shield, the fall.
            GameObject shield = Prefabs.Create(Props.Defense_prefab);
            Blank.Child("Shield", shield.transform).AddComponent<Animator>();
            Pool(Pools.VFXSpecial, Prefabs.Create(Props.Combo_Character_FX_Start), Prefabs.Create(Props.Combo_Character_FX_Continuous), Prefabs.Create(Props.Combo_Character_FX_Death),
                Prefabs.With<ComboSparkleComponent>(Props.Combo_Character_FX_Sparkle), Prefabs.Create(Props.Combo_Character_FX_SparkleActivation), shield);
            foreach (string pool in new[] { Pools.WorldUI, Pools.Prop })
            {
                Pool(pool);
            }
            Transform ui = Blank.Registered(Blank.Child("UI", null), "UI").transform;
            ui.gameObject.AddComponent<UIRoot>();
            Blank.Registered(Blank.Make<Camera>("UICamera", ui).gameObject, "UICamera");
            Blank.Registered(Blank.Make<Camera>("GameUICamera", ui).gameObject, "GameUICamera");
            FightScreens();
        }

        /// <summary>
        /// What the player sees and taps in and after the fight, under a root of its own (the boot hides the registered "UI"):
        /// the header with its options menu and faction chart, the speed-up, the move button (its dispatcher opens and closes
        /// the top view), the abandon popup, the end screens, the fight's texts, the cameos, the rules board and the reinforcement panel.
        /// </summary>
        private static void FightScreens()
        {
            Transform screens = Blank.Child("FightScreens", null).transform;
            UIFightOptionsComponent options = Blank.Make<UIFightOptionsComponent>("GameOptions", screens);
            Blank.Set(options, "_inGame", true);
            Blank.Registered(options.gameObject, "GameOptions");
            UIFightHeaderComponent header = Blank.Make<UIFightHeaderComponent>("FightHeader", screens);
            header.OptionsMenu = options;
            Blank.Registered(header.gameObject, "FightHeader");
            Blank.Registered(Blank.Make<UISpeedUpComponent>("SpeedUp", screens).gameObject, "SpeedUpComponent");
            UIButton move = Blank.Make<UIButton>("MoveButton", screens);
            EventDelegate.Add(move.onClick, move.gameObject.AddComponent<HUDDispatcherComponent>().MoveButtonClicked);
            Blank.Registered(Blank.Make<UIPopupFactions>("PopupFactions", screens).gameObject, "PopupFactions");
            Blank.Registered(Blank.Make<UIAbandonConfirmComponent>("ConfirmAbandonPopup", screens).gameObject, "ConfirmAbandonPopup");
            Blank.Make<GameOverComponent>("GameOver", screens).VictoryPanelPrefab = EndCombatPanel();
            // The fight's texts play on their own animator, whose clips' ends tell the text.
            UIInGameText inGameText = Blank.Make<UIInGameText>("InGameText", screens);
            Animator textAnimator = inGameText.gameObject.AddComponent<Animator>();
            textAnimator.runtimeAnimatorController = Clips.InGameText();
            Blank.Set(inGameText, "_animator", textAnimator);
            Blank.Registered(inGameText.gameObject, "InGameText");
            Blank.Registered(Blank.Make<CameoHolderComponent>("CameoHolder", screens).gameObject, CRegistryKey.CameoHolder);
            Blank.Registered(Blank.Make<UIAdvancedRulesBoardComponent>("AdvancedRulesBoard", screens).gameObject, "AdvancedRulesBoard");
            Blank.Registered(Blank.Make<ReinforcementPanelComponent>("ReinforcementPanel", screens).gameObject, "ReinforcementPanel");
        }

        /// <summary>The end of battle panel: its victory and defeat screens.</summary>
        private static GameObject EndCombatPanel()
        {
            GameObject panel = Prefabs.Create("Prefab_EndCombat");
            UIEndCombatComponent endCombat = panel.AddComponent<UIEndCombatComponent>();
            endCombat.VictoryAnimPanel = Blank.Make<UIEndGameVictoryComponent>("Victory", panel.transform).gameObject;
            endCombat.DefeatAnimPanel = Blank.Make<UIEndGameDefeatComponent>("Defeat", panel.transform).gameObject;
            Blank.Fill(panel);
            // The anchors for one to four cameos or rewards hold that many places, named from 1.
            string[] counts = { "_one", "_two", "_three", "_four" };
            foreach (Transform anchor in panel.GetComponentsInChildren<Transform>(true))
            {
                int count = System.Array.FindIndex(counts, c => anchor.name.StartsWith(c) && anchor.name.Contains("Anchor")) + 1;
                for (int i = 1; i <= count; i++)
                {
                    Blank.Child(i.ToString(), anchor);
                }
            }
            // The stars' animator sends its clips' events to the listener beside it.
            UIEndGameVictoryComponent victory = endCombat.VictoryAnimPanel.GetComponent<UIEndGameVictoryComponent>();
            object reputation = Blank.Get(victory, "_reputationStep");
            Animator stars = (Animator)Blank.Get(reputation, "_ratingAnimator");
            stars.runtimeAnimatorController = Clips.Stars();
            Blank.Set(reputation, "_ratingAnimEventListener", stars.gameObject.AddComponent<UIEndGameVictoryAnimEventListener>());
            // The cameos and rewards the screens instantiate.
            GameObject defeatCameo = Prefabs.With<UIEndGameDefeatCameoComponent>("Prefab_DefeatCameo");
            object experience = Blank.Get(victory, "_experienceStep");
            Blank.Set(experience, "_aliveCameoPrefab", Prefabs.With<UIEndGameVictoryCameoComponent>("Prefab_VictoryCameo"));
            Blank.Set(experience, "_deadCameoPrefab", defeatCameo);
            Blank.Set(Blank.Get(endCombat.DefeatAnimPanel.GetComponent<UIEndGameDefeatComponent>(), "_cameosStep"), "_cameoPrefab", defeatCameo);
            GameObject reward = Prefabs.With<UIRewardComponent>("Prefab_Reward");
            // A unique reward (a character's shard, a gear) shows in its own reward view, which plays its reveal.
            GameObject uniqueReward = Prefabs.Create("Prefab_UniqueReward");
            uniqueReward.AddComponent<UIRewardComponent>();
            uniqueReward.AddComponent<UIEndGameUniqueRewardComponent>();
            Blank.Fill(uniqueReward);
            Blank.Set(Blank.Get(victory, "_uniqueRewardStep"), "_rewardPrefab", uniqueReward.transform);
            foreach (UIEndGameCurrencyDisplay display in panel.GetComponentsInChildren<UIEndGameCurrencyDisplay>(true))
            {
                Blank.Set(display, "_rewardPrefab", reward);
            }
            return panel;
        }

        /// <summary>A reward scroller's slots, as its prefab lays them out: three in each of its two groups.</summary>
        private static void RewardSlots(UIRewardScroller scroller)
        {
            foreach (string group in new[] { "A", "B" })
            {
                Transform anchor = ((GameObject)Blank.Get(scroller, "_anchor" + group + "GO")).transform;
                Blank.Set(scroller, "_anchors" + group, Enumerable.Range(0, 3).Select(i => Blank.Child("Slot_" + i, anchor).transform).ToList());
            }
        }

        /// <summary>An exotic tile's effect: its label says what the tile gave.</summary>
        private static GameObject ExoticEffect(string name)
        {
            GameObject effect = Prefabs.Create(name);
            effect.AddComponent<UILabel>();
            effect.AddComponent<UILocalize>();
            return effect;
        }

        /// <summary>A combo effect: a root particle system and four under it, as TileComboFXComponent takes them.</summary>
        private static GameObject ComboEffect(string name)
        {
            GameObject prefab = Prefabs.Create(name);
            prefab.AddComponent<ParticleSystem>();
            for (int i = 1; i <= 4; i++)
            {
                Blank.Child("Sub0" + i, prefab.transform).AddComponent<ParticleSystem>();
            }
            prefab.AddComponent<TileComboFXComponent>();
            Blank.Fill(prefab);
            return prefab;
        }

        private static void Pool(string name, params GameObject[] prefabs)
        {
            PathologicalGames.SpawnPool pool = Blank.Make<PathologicalGames.SpawnPool>(name + "Pool");
            pool.poolName = name;
            foreach (GameObject prefab in prefabs)
            {
                pool.prefabs.Add(prefab.transform);
            }
        }

        /// <summary>The world map: its contexts and the views and components they look up.</summary>
        private static void World()
        {
            GameObject camera = Blank.Child("Main Camera", null);
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<CameraDrag>();

            Transform ui = Blank.Child("UI Root", null).transform;
            StoreContext store = Blank.Make<StoreContext>("StoreContext", ui);
            Blank.Set(store, "_insufficientFundsPopupPrefab", Prefabs.With<InsufficientFundsPopupView>("Prefab_InsufficientFundsPopup"));
            Blank.Make<StoreView>("StoreView", ui);

            Blank.Make<TimeLimitedEventContext>("TimeLimitedEventContext", ui);
            Blank.Make<WorldDataComponent>("WorldData");
            UIWorldBannerComponent banner = Blank.Make<UIWorldBannerComponent>("Banner", ui);
            Blank.Registered(banner.gameObject, "WorldBanner");
            Blank.Set(banner, "DefaultBannerPrefab", Prefabs.With<UIWorldBannerAnnouncementComponent>("Prefab_WorldBanner"));
            Blank.Make<NotifierContext>("NotifierContext", ui);
            Blank.Make<NotifierView>("NotifierView", ui);
            Blank.Make<NotifierController>("NotifierController", ui);

            Blank.Registered(Blank.Make<MessageBoxContext>("MessageBoxContext", ui).gameObject, CRegistryKey.MessageBox);
            MessageBoxView messageBoxView = Blank.Make<MessageBoxView>("MessageBoxView", ui);
            Blank.Make<FeedView>("FeedView", ui);
            Blank.Make<FriendListView>("FriendListView", ui);
            Blank.Make<ComposeView>("ComposeView", ui);
            Blank.Make<MessagePopupView>("MessagePopupView", ui);

            Blank.Make<WorldMapContext>("WorldMapContext", ui);
            Blank.Make<UIMainMenuComponent>("MainMenu", ui);
            GameObject worldOverviewMenu = Blank.Registered(Blank.Make<UIWorldOverviewMenuComponent>("WorldOverviewMenu", ui).gameObject, CRegistryKey.WorldOverviewMenu);
            worldOverviewMenu.AddComponent<BoxCollider>();
            Blank.Registered(Blank.Make<UIWorldCarouselComponent>("WorldOverviewCarousel", ui).gameObject, "WorldOverviewCarousel");
            Pool(Pools.WorldUI);
            Blank.Make<UIGatchaComponent>("Gatcha", ui);
            Blank.Make<UICharacterScreenComponent>("CharacterScreen", ui);
            Blank.Registered(Blank.Make<UIUpgradePanelComponent>("UpgradePanel", ui).gameObject, "UpgradePanelComponent");
            Blank.Set(Blank.Make<UIMessageBoxComponent>("MessageBox", ui), "_messageBoxView", messageBoxView);
            UIPrefightScreenComponent prefight = Blank.Make<UIPrefightScreenComponent>("Prefight", ui);
            Blank.Registered(prefight.gameObject, "Prefab_PreFightPanel");
            // The prefight's Fight button holds the collider it turns off while the party is short; the prefight also
            // looks up the currency bar (which looks up the options and reputation menus) and the quest pointers' root.
            UIButton fightButton = Blank.Make<UIButton>("_fightButton", prefight.transform);
            fightButton.gameObject.AddComponent<BoxCollider>();
            Blank.Set(prefight, "_fightButton", fightButton);
            Blank.Registered(Blank.Make<UICurrencyDisplayComponent>("CurrencyBar", ui).gameObject, "CurrencyBar");
            Blank.Registered(Blank.Make<UIGameOptionsComponent>("GameOptions", ui).gameObject, "GameOptions");
            Blank.Registered(Blank.Make<UIReputationPanelComponent>("ReputationPanel", ui).gameObject, "ReputationPanel");
            Blank.Registered(Blank.Child("QuestPointer_Root", ui), "QuestPointer_Root");
            UIFacebookLoginPopupComponent facebook = Blank.Make<UIFacebookLoginPopupComponent>("FacebookLoginPopup", ui);
            Blank.Set(facebook, "_saveDescAndroidLocKey", "UI_FacebookPopup_SaveDesc_Android");
            Blank.Set(facebook, "_saveDescIOSLocKey", "UI_FacebookPopup_SaveDesc_iOS");
            // The quest navigation view a marker opens, with its encounter cell prefab.
            UIQuestNavigationView questNavigation = Blank.Make<UIQuestNavigationView>("QuestNavigation", ui);
            Blank.Registered(questNavigation.gameObject, "QuestNavigationView");
            // The quest cell lists a state icon entry for each quest type.
            UIQuestNavigationCellView questCell = Prefabs.With<UIQuestNavigationCellView>("Prefab_QuestNavigationCell").GetComponent<UIQuestNavigationCellView>();
            StateIconName[] stateIcons = System.Enum.GetValues(typeof(QuestType)).Cast<QuestType>().Select(type => new StateIconName { QuestType = type }).ToArray();
            Blank.Set(questCell, "_stateIconNames", stateIcons);
            Blank.Set(questCell, "_gotoRegionStates", stateIcons);
            Blank.Set(questNavigation, "_cellPrefab", questCell.transform);
            UIMultiplayerEventView multiplayerEvent = Blank.Make<UIMultiplayerEventView>("MultiplayerEvent", ui);
            Blank.Registered(multiplayerEvent.gameObject, "MultiplayerEventView");
            // An opponent's row holds four cameo anchors (its crew fills the last ones).
            GameObject fightCell = Prefabs.With<UIMultiplayerFightCellView>("Prefab_MultiplayerFightCell");
            var cameoAnchors = new List<Transform>();
            for (int i = 0; i < 4; i++)
            {
                cameoAnchors.Add(Blank.Child("CameoAnchor_" + i, fightCell.transform).transform);
            }
            Blank.Set(fightCell.GetComponent<UIMultiplayerFightCellView>(), "_cameoAnchors", cameoAnchors);
            Blank.Set(multiplayerEvent, "_fightCellViewPrefab", fightCell.GetComponent<UIMultiplayerFightCellView>());
            UITabController tabs = Blank.Make<UITabController>("Tabs", multiplayerEvent.transform);
            Blank.Set(tabs, "_tabPrefab", Prefabs.With<UITab>("Prefab_Tab"));
            Blank.Set(multiplayerEvent, "_tabController", tabs);
            Blank.Registered(Blank.Make<UIWorldMapEventListener>("UIWorldMapEventListener", ui).gameObject, "UIWorldMapEventListener");
            UIDailyBountiesView bounties = Blank.Make<UIDailyBountiesView>("DailyBounties", ui);
            Blank.Set(bounties, "_timeLeftLocKey", "UI_DailyBounties_TimeLeft");
            // A bounty's cell shows its reward in its scroller's slots.
            GameObject bountyCell = Prefabs.With<UIDailyBountiesCellView>("Prefab_DailyBountyCell");
            RewardSlots((UIRewardScroller)Blank.Get(bountyCell.GetComponent<UIDailyBountiesCellView>(), "_rewardScroller"));
            Blank.Set(bounties, "_dailyBountiesCellPrefab", bountyCell.GetComponent<UIDailyBountiesCellView>());
            Blank.Set(Blank.Make<UIPromotionButtonView>("PromotionButton", ui), "_buttonCellPrefab", Prefabs.With<UIPromotionButtonCellView>("Prefab_PromotionButtonCell"));
            Blank.Registered(Blank.Make<UIPopupPromotion>("PopupPromotion", ui).gameObject, "PopupPromotion");
            Blank.Set(Blank.Registered(Blank.Make<UIItemFinderScreenComponent>("ItemFinder", ui).gameObject, "ItemFinderScreen").GetComponent<UIItemFinderScreenComponent>(), "_questNavigationViewPrefab", questCell);
            Blank.Registered(Blank.Make<UIGearCardTooltipComponent>("GearTooltip", ui).gameObject, "GearTooltip");
            Blank.Registered(Blank.Make<Camera>("UICamera", ui).gameObject, "UICamera").tag = "UI_Camera";

            // The 3D parts the screens show: the tavern behind the character screen and the prefight ground.
            Blank.Registered(Blank.Make<UITavern>("Tavern3D").gameObject, "Tavern3D");
            Blank.Registered(Blank.Child("TavernGeo3D", null), "TavernGeo3D");
            Blank.Registered(Blank.Make<UIPrefightGroundComponent>("PreFight3D").gameObject, "PreFight3D");
            WorldScreens(ui);
            CrewScreens(ui);
        }

        /// <summary>
        /// The world's popups and panels the code looks up by id or type, the social settings inside the options, the tooltips'
        /// gesture recognizers on the UI cameras and the pooled rows and pointers the screens spawn.
        /// </summary>
        private static void WorldScreens(Transform ui)
        {
            Blank.Registered(ui.gameObject, "UIRoot").AddComponent<UIRoot>();
            // The options' Facebook part holds the account buttons.
            GameObject options = GameObject.Find("GameOptions");
            Blank.Set(options.GetComponent<UIBaseOptionsComponent>(), "_facebookRoot", Blank.Make<UISocialComponent>("_facebookRoot", options.transform).gameObject);
            foreach (KeyValuePair<string, System.Type> screen in new Dictionary<string, System.Type>
            {
                { "DailyRewardPanel", typeof(UIDailyReward) },
                { "PopupFactions", typeof(UIPopupFactions) },
                { "PopUpQuest", typeof(UIPopupQuest) },
                { "CharacterUnlock", typeof(UICharacterUnlockComponent) },
                { "Prefab_Panel_GatchaCharacterUnlock", typeof(UIGatchaCharacterUnlockComponent) },
                { "QuestNavigationVictoryPopup", typeof(UIQuestNavigationVictoryPopup) },
                { "NameCreation", typeof(UIPopupNameCreation) },
                { "CharacterTooltip", typeof(UICharacterTooltipComponent) },
            })
            {
                Blank.Registered(Blank.Child(screen.Key, ui), screen.Key).AddComponent(screen.Value);
            }
            // The daily reward calendar's cards, each with its stamps' animators.
            GameObject day = Prefabs.Create("Prefab_DailyRewardItem");
            Blank.Set(day.AddComponent<DailyRewardItemView>(), "_stampIcons", Enumerable.Range(0, 3).Select(i => Blank.Make<UISprite>("Stamp_" + i, day.transform)).ToList());
            foreach (UISprite stamp in day.GetComponentsInChildren<UISprite>(true))
            {
                stamp.gameObject.AddComponent<Animator>();
            }
            Blank.Fill(day);
            GameObject dailyReward = GameObject.Find("DailyRewardPanel");
            DailyRewardView calendar = Blank.Make<DailyRewardView>("_dailyRewardView", dailyReward.transform);
            Blank.Set(calendar, "_itemPrefab", day.transform);
            Blank.Set(dailyReward.GetComponent<UIDailyReward>(), "_dailyRewardView", calendar);
            // The unlock screen plays its own animator, an effect per rarity and the UI camera's layers.
            GameObject unlock = GameObject.Find("Prefab_Panel_GatchaCharacterUnlock");
            unlock.AddComponent<Animator>();
            Blank.Set(unlock.GetComponent<UIGatchaCharacterUnlockComponent>(), "_upgradeFXPrefab", System.Enum.GetValues(typeof(RarityLevel)).Cast<RarityLevel>()
                .Where(rarity => rarity >= 0).Select(rarity => Prefabs.Create("Prefab_FX_Unlock_" + rarity)).ToArray());
            GameObject.Find("UICamera").AddComponent<UICameraLayerSelector>();
            // The quest navigation, name popup and unlock popup are saved closed.
            foreach (string closed in new[] { "QuestNavigation", "NameCreation", "CharacterUnlock" })
            {
                GameObject root = Blank.Child("_root", GameObject.Find(closed).transform);
                root.SetActive(false);
                Blank.Set(GameObject.Find(closed).GetComponents<MonoBehaviour>().First(c => !(c is RegisterComponent)), "_root", root);
            }
            GameObject.Find("UICamera").AddComponent<TooltipGestureRecognizerComponent>();
            Blank.Registered(Blank.Make<Camera>("PreFightRenderCam").gameObject, "PreFightRenderCam").AddComponent<TooltipGestureRecognizerComponent>();
            PathologicalGames.SpawnPool pool = GameObject.Find(Pools.WorldUI + "Pool").GetComponent<PathologicalGames.SpawnPool>();
            // A message row's icon loads from its url; the game's own messages name the game as their sender.
            GameObject row = Prefabs.Create("Prefab_UI_MessageItemView");
            UITexture icon = Blank.Make<UITexture>("_iconTexture", row.transform);
            icon.gameObject.AddComponent<URLImage>();
            Blank.Set(row.AddComponent<MessageItemView>(), "_iconTexture", icon);
            Blank.Set(row.GetComponent<MessageItemView>(), "_customerSupportMessageSenderLocKey", "UI_Inbox_Sender_Game");
            Blank.Fill(row);
            pool.prefabs.Add(row.transform);
            // A quest pointer is given its node when spawned.
            GameObject pointer = Prefabs.Create("Prefab_QuestPointer");
            pointer.AddComponent<UIQuestPointer>().ArrowSprite = Blank.Make<UISprite>("Arrow", pointer.transform);
            pool.prefabs.Add(pointer.transform);
        }

        /// <summary>The content progress bar: its label is localized.</summary>
        private static void BundleLoadingBar()
        {
            ContentUpdateComponent bar = Blank.Make<ContentUpdateComponent>("BundleLoadingBar");
            Blank.Registered(bar.gameObject, "BundleLoadingBar");
            UILabel label = Blank.Make<UILabel>("_textLabel", bar.transform);
            label.gameObject.AddComponent<UILocalize>();
            Blank.Set(bar, "_textLabel", label);
        }

        /// <summary>
        /// A region's map: the camera's drag settings (its poses looking down on a map 100 wide and deep, the zoomed out
        /// ones further back) and a node for each of the region's locations, holding its marker.
        /// </summary>
        private static void RegionMap(GameObject root, string name)
        {
            var drag = new CameraDrag.CameraDragSettings();
            foreach (string edge in new[] { "TopLeftEdge", "TopRightEdge", "BottomLeftEdge", "BottomRightEdge", "ZoomOutLeftEdge", "ZoomOutRightEdge" })
            {
                float x = edge.Contains("Left") ? -50f : 50f;
                float z = edge.StartsWith("Top") ? 50f : edge.StartsWith("Bottom") ? -50f : -100f;
                Blank.Set(drag, edge, new CameraDrag.CameraDragSettings.Edges { Position = new Vector3(x, 0f, z), LookAt = new Vector3(0f, -1f, 1f), fov = 60f });
            }
            Blank.Set(Blank.Make<CameraDragSettingsComponent>("CameraDragSettings", root.transform), "_settings", drag);
            RegionType region = DataManager.Instance.RegionDatabase.Regions.Find(r => r.Prefab == name).Type;
            Transform marker = Prefabs.With<LocationMarkerComponent>("Prefab_LocationMarker").transform;
            foreach (Location location in DataManager.Instance.LocationDatabase.Locations.Where(l => l.Region == region))
            {
                LocationNodeComponent node = Blank.Make<LocationNodeComponent>(location.Name, root.transform);
                node.LocationNodeId = location.Name;
                Blank.Set(node, "_markerPrefab", marker);
            }
        }

        /// <summary>
        /// The audio scene: Master Audio, kept across scenes (its Persist Across Scenes option), holding the audio parent and
        /// the music pool with a track for each region's world music and the menu's.
        /// </summary>
        private static void Audio()
        {
            GameObject masterAudio = Blank.Registered(Blank.Make<MasterAudio>("MasterAudio").gameObject, CRegistryKey.MasterAudio);
            Blank.Registered(Blank.Child("AudioParent", masterAudio.transform), CRegistryKey.AudioParent);
            PathologicalGames.SpawnPool music = Blank.Make<PathologicalGames.SpawnPool>(Pools.Music + "Pool", masterAudio.transform);
            music.prefabs.AddRange(System.Enum.GetValues(typeof(RegionType)).Cast<RegionType>().Select(region => AudioManager.WorldMusicPrefix + region)
                .Concat(new[] { AudioManager.MenuMusic }).Select(track => Prefabs.Create(track).transform));
            Object.DontDestroyOnLoad(masterAudio);
        }

        /// <summary>What the crew, forge, item finder, loot and store screens look up, and the parts their prefabs hold.</summary>
        private static void CrewScreens(Transform ui)
        {
            // The tavern's rarity light, the ground its upgrade effects stand on, and the blocker the crew screen raises while the server answers.
            Blank.Registered(Blank.Make<ParticleSystem>("TavernLightBeams").gameObject, "TavernLightBeams");
            Blank.Registered(Blank.Make<ParticleSystem>("TavernLightParticles").gameObject, "TavernLightParticles");
            Blank.Registered(Blank.Child("TavernGround", null), "TavernGround");
            Blank.Registered(Blank.Child("CharacterScreenInputBlocker", ui), "CharacterScreenInputBlocker");
            // A hero's details: a train tab with a beam colour and an upgrade effect per rarity, an equipment tab with a card anchor per gear set slot.
            // Under the screen's root (with its swipe recognizer), which the screen closes at its start and opens with it.
            var screen = (UICharacterScreenComponent)Object.FindObjectOfType(typeof(UICharacterScreenComponent));
            GameObject screenRoot = Blank.Child("_root", screen.transform);
            Blank.Set(screen, "_root", screenRoot);
            var details = Part<UICharacterScreenDetailsComponent>(screen, "_characterDetails");
            details.transform.parent = screenRoot.transform;
            Blank.Set(Part<UITabController>(details, "_tabController"), "_tabPrefab", Prefabs.With<UITab>("Prefab_Tab"));
            var train = Part<UICharacterScreenDetailsTrainComponent>(details, "_trainComponent");
            Blank.Set(train, "_rarityBeamColors", Enumerable.Repeat(UnityEngine.Color.white, Rarities).ToArray());
            Blank.Set(train, "_upgradeFXPrefab", Enumerable.Range(0, Rarities).Select(rarity => Prefabs.Create("Prefab_FX_RarityUpgrade_" + rarity)).ToArray());
            int slots = DataManager.Instance.CharacterDatabase.Characters.SelectMany(character => character.GearSets).Max(set => set.GearSetRequirementIds.Count);
            Blank.Set(Part<UICharacterScreenDetailsEquipmentComponent>(details, "_equipmentComponent"), "_cardAnchors",
                Enumerable.Range(0, slots).Select(slot => Blank.Child("CardAnchor_" + slot, details.transform).transform).ToList());
            Forge();
            Loot(ui);
            Store();
            PrefightTeams();
        }

        /// <summary>The forge: its inventory cards, and the slots the chosen gear and its copies go in (as many as a common gear's forge takes), all cards of the material prefab.</summary>
        private static void Forge()
        {
            var forge = Object.FindObjectOfType(typeof(UIUpgradePanelComponent));
            Blank.Set(Part<UIInventoryListComponent>(forge, "_inventoryList"), "InventoryItemPrefab", Prefabs.With<UIInventoryListItemComponent>("Prefab_InventoryListItem"));
            GameObject material = Prefabs.Create("Prefab_UpgradeMaterial");
            material.AddComponent<Animator>();
            material.AddComponent<UIUpgradeMaterialComponent>();
            Blank.Fill(material);
            GameObject effect = Prefabs.Create("Prefab_FX_MaterialUpdated");
            effect.AddComponent<ParticleSystem>();
            var slots = new List<UIUpgradeMaterialSlotComponent>();
            for (int i = 0; i < DataManager.Instance.GameConfiguration.UpgradeConfiguration.CommonUpgradeCost; i++)
            {
                slots.Add(Blank.Make<UIUpgradeMaterialSlotComponent>("MaterialSlot_" + i, ((Component)forge).transform));
            }
            Blank.Set(forge, "_materialSlots", slots);
            foreach (UIUpgradeMaterialSlotComponent slot in slots.Concat(new[] { "_prePopulatedTargetSlot", "_targetSlot", "_oldTargetSlot" }.Select(field => Part<UIUpgradeMaterialSlotComponent>(forge, field))))
            {
                Blank.Set(slot, "MaterialItemPrefab", material);
                Blank.Set(slot, "_materialUpdateFXPrefab", effect.transform);
            }
        }

        /// <summary>The loot menu: a drawer per loot pack, with the arrow and backgrounds of each pack visual; the chest panel its draw shows in.</summary>
        private static void Loot(Transform ui)
        {
            GameObject drawer = Prefabs.Create("Prefab_GatchaPack");
            drawer.AddComponent<BoxCollider>();
            var slot = drawer.AddComponent<UIGatchaListSlotComponent>();
            System.Type infoType = typeof(UIGatchaListSlotComponent).GetNestedType("LootPackVisualInfos", System.Reflection.BindingFlags.NonPublic);
            var infos = (System.Collections.IList)System.Activator.CreateInstance(typeof(List<>).MakeGenericType(infoType));
            foreach (LootPackVisual visual in DataManager.Instance.LootDatabase.LootPacks.Select(pack => pack.Visual).Distinct())
            {
                object info = System.Activator.CreateInstance(infoType, true);
                Blank.Set(info, "Visual", visual);
                Blank.Set(info, "Arrow", Blank.Child("Arrow_" + visual, drawer.transform));
                Blank.Set(info, "Backgrounds", new List<GameObject> { Blank.Child("Background_" + visual, drawer.transform) });
                infos.Add(info);
            }
            Blank.Set(slot, "_visualsInfos", infos);
            // The free claim's row shows only for a pack with a special option.
            Part<UIGatchaPackOption>(slot, "_lootFree").gameObject.SetActive(false);
            Blank.Fill(drawer);
            var list = Part<UIGatchaListComponent>(Object.FindObjectOfType(typeof(UIGatchaComponent)), "_uiListComponent");
            Blank.Registered(list.gameObject, "Prefab_Panel_GatchaList");
            Blank.Set(list, "_gatchaPackPrefab", slot);
            // The drawers' table in the list's scroll view, whose panel the drawers refresh.
            UIScrollView scrollView = Part<UIScrollView>(list, "_scrollView");
            scrollView.gameObject.AddComponent<UIPanel>();
            Blank.Set(list, "_table", Blank.Make<UITable>("_table", scrollView.transform));
            // The chest panel: its card anchors (the first the cards start from, the n-th holding the places of n cards; a draw
            // shows five at a time), its card, a flip delay per rarity; the white fade it opens behind, the UI camera's layers.
            UIGatchaChestComponent chest = Blank.Make<UIGatchaChestComponent>("Prefab_Panel_Gatcha_Chest", ui);
            Blank.Registered(chest.gameObject, "Prefab_Panel_Gatcha_Chest");
            Transform anchors = Blank.Child("_lootCardAnchors", chest.transform).transform;
            for (int count = 0; count <= 5; count++)
            {
                Transform layout = Blank.Child("Layout_" + count, anchors).transform;
                for (int i = 0; i < count; i++)
                {
                    Blank.Child("Card_" + i, layout);
                }
            }
            Blank.Set(chest, "_lootCardAnchors", anchors);
            // A card's back is a sprite; its character face holds the script that shows the hero, and two rarity banners.
            GameObject card = Prefabs.Create("Prefab_GatchaLootCard");
            card.AddComponent<Animator>();
            GatchaLootCard cardScript = card.AddComponent<GatchaLootCard>();
            Blank.Set(cardScript, "_cardBack", Blank.Make<UISprite>("_cardBack", card.transform).gameObject);
            GatchaLootCardCharacter characterFace = Blank.Make<GatchaLootCardCharacter>("_characterFace", card.transform);
            Blank.Set(cardScript, "_characterFace", characterFace.gameObject);
            Blank.Set(cardScript, "_gatchaLootCardCharacter", characterFace);
            Blank.Set(characterFace, "_rarityBanners", new[] { Blank.Child("RarityBanner_0", characterFace.transform), Blank.Child("RarityBanner_1", characterFace.transform) });
            Blank.Fill(card);
            Blank.Set(chest, "_lootCardPrefab", card);
            Blank.Set(chest, "_delays", new UIGatchaChestComponent.GatchaChestDelays { cardFlip = new float[Rarities] });
            Blank.Registered(Blank.Make<UIScreenFadeComponent>("WhiteScreenFade", ui).gameObject, "WhiteScreenFadeComponent");
            // The tavern's camera, over which the unlock screen shows a drawn hero.
            Blank.Registered(Blank.Make<Animator>("TavernRenderCam").gameObject, "TavernRenderCam");
        }

        /// <summary>The store: its tabs, and the Store pool its item views are spawned from.</summary>
        private static void Store()
        {
            var store = Object.FindObjectOfType(typeof(StoreView));
            Blank.Set(Part<UITabController>(store, "_tabController"), "_tabPrefab", Prefabs.With<UITab>("Prefab_Tab"));
            GameObject item = Prefabs.With<StoreItemView>("Prefab_StoreItem");
            GameObject subscription = Prefabs.With<StoreSubscriptionItemView>("Prefab_StoreSubscriptionItem");
            // The subscribe button's collider goes off while the subscription runs.
            ((Component)Blank.Get(subscription.GetComponent<StoreSubscriptionItemView>(), "_buttonSubscribe")).gameObject.AddComponent<BoxCollider>();
            GameObject promotion = Prefabs.With<StorePromotionItemView>("Prefab_StorePromotionItem");
            Blank.Set(store, "_itemViewPrefab", item.GetComponent<StoreItemView>());
            Blank.Set(store, "_subscriptionItemViewPrefab", subscription.GetComponent<StoreSubscriptionItemView>());
            Blank.Set(store, "_promotionItemViewPrefab", promotion.GetComponent<StorePromotionItemView>());
            Pool(Pools.Store, item, subscription, promotion);
        }

        /// <summary>The prefight's two teams: a card slot for each hero a fight takes.</summary>
        private static void PrefightTeams()
        {
            var prefight = Object.FindObjectOfType(typeof(UIPrefightScreenComponent));
            int size = DataManager.Instance.GameConfiguration.EncounterConfiguration.MaxCharactersInFight;
            foreach (string field in new[] { "_playerTeam", "_enemyTeam" })
            {
                UIPrefightTeamComponent team = Part<UIPrefightTeamComponent>(prefight, field);
                Blank.Set(team, "_characterCardSlots", Enumerable.Range(0, size).Select(i => Blank.Make<UIPrefightCharacterCardSlotComponent>("CardSlot_" + i, team.transform)).ToList());
            }
        }

        /// <summary>The rarities a hero or gear can have (RarityLevel without NONE): the arrays indexed by rarity hold one entry each.</summary>
        private static int Rarities
        {
            get { return System.Enum.GetValues(typeof(RarityLevel)).Length - 1; }
        }

        /// <summary>A part of owner's held in its field, made before the blank fill so that it can be given its own parts.</summary>
        private static T Part<T>(Object owner, string field) where T : Component
        {
            T part = Blank.Make<T>(field, ((Component)owner).transform);
            Blank.Set(owner, field, part);
            return part;
        }
    }
}
