/*
 * Declares the enums and interfaces the game client's modules share: result enums reported by
 * service callbacks, combat enums for triggers, stats and targeting, and the dispatcher, view and
 * controller contracts for message box, store, events and world map. Every service method except
 * ITuningService's two returns void and reports through an onComplete delegate. Most of those
 * callbacks pass a result enum first, then any payload. Views and controllers hold dispatcher
 * interfaces as settable properties. Dispatchers expose their event objects as get-only
 * properties, so callers work through the object a dispatcher returns rather than replacing it.
 */
namespace Lorrorio.SabersEdge.Data
{
	/// <summary>
	/// A member without an initializer takes the previous value plus one. OnGameStart is 1, so
	/// OnTurnStart through OnReceiveDamage are 2 to 6. OnHeal is pinned to 8, so no member is 7,
	/// and OnWillReceiveDamage and OnBeingHealed become 9 and 10.
	/// </summary>
	public enum SkillTrigger
	{
		OnSkill = 0,
		OnGameStart = 1,
		OnTurnStart,
		OnAttack,
		OnDefend,
		OnApplyDamage,
		OnReceiveDamage,
		/// <summary>
		/// Casting 7 to SkillTrigger still compiles and yields an unnamed value; Enum.IsDefined
		/// returns false for it, and ToString gives "7".
		/// </summary>
		OnHeal = 8,
		OnWillReceiveDamage,
		OnBeingHealed
	}

	/// <summary>
	/// Implicit numbering runs from AttackMelee at 0 to CriticalHitRatio at 12. FumbleHitRatio is
	/// fixed at 14, leaving 13 unnamed, and SpeedRatio, ModifierPow and SpeedAtStart follow as 15,
	/// 16 and 17.
	/// </summary>
	public enum StatsType
	{
		AttackMelee = 0,
		AttackRanged,
		Faction,
		Special,
		Health,
		HealingRatio,
		ShieldRatio,
		MeleeDefenseRatio,
		RangedDefenseRatio,
		SpecialDefenseRatio,
		FactionDefenseRatio,
		ResistanceRatio,
		CriticalHitRatio,
		/// <summary>
		/// Inserting a member above this line shifts only the implicit values between the insert
		/// and here, because 14 is fixed and the later members count from it. Two inserts would
		/// push CriticalHitRatio to 14 as well; C# allows duplicate values, so the two names would
		/// then compare equal.
		/// </summary>
		FumbleHitRatio = 14,
		SpeedRatio,
		ModifierPow,
		SpeedAtStart
	}

	/// <summary>
	/// No initializers, so values run from None at 0 to AllEnemiesButTarget at 6, and
	/// default(TargetingType) is None.
	/// </summary>
	public enum TargetingType
	{
		None,
		Self,
		AllAllies,
		TargetedEnemy,
		AllEnemies,
		AllAlliesButSelf,
		AllEnemiesButTarget
	}

	/// <summary>
	/// default(WieldingType) is RightHanded, because it holds 0.
	/// </summary>
	public enum WieldingType
	{
		RightHanded = 0,
		LeftHanded = 1,
		TwoHanded = 2
	}
}

namespace Lorrorio.SabersEdge.Events
{
	public enum AIEventType
	{
		CharacterDefeated = 0,
		TeamUpdated = 1
	}

	public enum FXEventType
	{
		Started = 0,
		Stopped = 1
	}

	/// <summary>
	/// The property is get-only, so the implementer decides which WidgetEvent object is returned
	/// and callers cannot swap it for another.
	/// </summary>
	public interface IWidgetEventDispatcher
	{
		WidgetEvent OnWidgetEvent { get; }
	}

	public enum LoginEventType
	{
		LoginCompleted = 0
	}

	/// <summary>
	/// Only BootCompleted is pinned, so LoadingCompleted and WidgetClose count on as 1 and 2.
	/// </summary>
	public enum BootEventType
	{
		BootCompleted = 0,
		LoadingCompleted,
		WidgetClose
	}

	/// <summary>
	/// Numbered in declaration order from ApplicationPause at 0 to SceneClose at 6, so reordering
	/// lines changes the stored integers.
	/// </summary>
	public enum SceneEventType
	{
		ApplicationPause,
		ApplicationResume,
		ApplicationFocused,
		ApplicationUnfocused,
		ApplicationQuit,
		SceneOpen,
		SceneClose
	}

	public enum ChestEventType
	{
		Opened = 0,
		PackPurchased,
		IntroAnimEnded,
		TooltipDisplayed
	}

	public enum SFXEventType
	{
		SFX3DSound = 0,
		SFXNormalSound = 1
	}

	public enum WidgetEventType
	{
		Continue = 0,
		Crew = 1,
		Upgrade = 2,
		Recruit = 3
	}
}

namespace Lorrorio.SabersEdge.MessageBox
{
	public enum ComposeType
	{
		Text,
		Gift
	}

	/// <summary>
	/// The three dispatcher properties are settable, so whoever builds the view assigns them.
	/// IFeedView, IFriendListView, IGiftingView and IMessageBoxView declare
	/// ITabSelectionEventDispatcher too, which lets a single instance be handed to each of them.
	/// </summary>
	public interface IComposeView
	{
		IMessageDataEventDispatcher MessageDataEventDispatcher { get; set; }

		ITabSelectionEventDispatcher TabEventDispatcher { get; set; }

		IFriendEventDispatcher FriendEventDispatcher { get; set; }
	}

	/// <summary>
	/// There are no setters here, so every event object comes from the implementer, and each read
	/// returns whatever instance it chooses.
	/// </summary>
	public interface IFeedEventDispatcher
	{
		MessageClickedEvent OnMessageClicked { get; }

		ReplyClickedEvent OnReplyClicked { get; }

		FightClickedEvent OnFightClicked { get; }

		ClaimClickedEvent OnClaimClicked { get; }

		MessageOpenEvent OnMessageOpen { get; }

		EnableInputBlockerEvent OnEnableInputBlocker { get; }

		MessageWaitingResponseEvent OnMessageWaitingResponse { get; }
	}

	public interface IFeedView
	{
		ITabSelectionEventDispatcher TabEventDispatcher { get; set; }

		IFeedEventDispatcher FeedEventDispatcher { get; set; }

		IFightEventDispatcher FightEventDispatcher { get; set; }
	}

	public interface IFightEventDispatcher
	{
		StartFightEvent OnStartFight { get; }
	}

	public interface IFriendDataEventDispatcher
	{
		GetFriendsEvent OnFriendsRetrieved { get; }
	}

	public interface IFriendEventDispatcher
	{
		ComposeClickedEvent OnComposeClicked { get; }

		BattleClickedEvent OnBattleClicked { get; }

		SendGiftClickedEvent OnSendGiftClicked { get; }
	}

	public interface IFriendItemView
	{
		IFriendEventDispatcher FriendEventDispatcher { get; set; }

		/// <summary>
		/// global:: makes name lookup start at the root namespace, so this resolves to
		/// Lorrorio.SabersEdge.Data.Friend even from inside Lorrorio.SabersEdge.MessageBox.
		/// </summary>
		global::Lorrorio.SabersEdge.Data.Friend Friend { get; set; }
	}

	public interface IFriendListView
	{
		ITabSelectionEventDispatcher TabEventDispatcher { get; set; }

		IFriendEventDispatcher FriendEventDispatcher { get; set; }
	}

	public interface IGiftingView
	{
		IMessageDataEventDispatcher MessageDataEventDispatcher { get; set; }

		ITabSelectionEventDispatcher TabEventDispatcher { get; set; }
	}

	/// <summary>
	/// Declares no methods, only seven settable properties: five dispatcher interfaces, a
	/// SubscriptionDispatcher and the IMessageService.
	/// </summary>
	public interface IMessageBoxController
	{
		IMessageDataEventDispatcher MessageDataEventDispatcher { get; set; }

		IFriendDataEventDispatcher FriendDataEventDispatcher { get; set; }

		IFightEventDispatcher FightEventDispatcher { get; set; }

		IFeedEventDispatcher FeedEventDispatcher { get; set; }

		ITabSelectionEventDispatcher TabSelectionEventDispatcher { get; set; }

		SubscriptionDispatcher SubscriptionDispatcher { get; set; }

		IMessageService MessageService { get; set; }
	}

	public interface IMessageBoxView
	{
		IMessageDataEventDispatcher MessageDataEventDispatcher { get; set; }

		IFriendDataEventDispatcher FriendDataEventDispatcher { get; set; }

		IFriendEventDispatcher FriendEventDispatcher { get; set; }

		ITabSelectionEventDispatcher TabEventDispatcher { get; set; }

		IFightEventDispatcher FightEventDispatcher { get; set; }

		IFeedEventDispatcher FeedEventDispatcher { get; set; }
	}

	public interface IMessageDataEventDispatcher
	{
		GetMessagesEvent OnMessagesReceived { get; }

		SendMessageEvent OnMessageSent { get; }

		SendGiftEvent OnGiftSent { get; }

		DeleteMessageEvent OnMessageDeleted { get; }

		ClaimMessageGiftEvent OnClaimMessageGift { get; }

		GiftClaimedResponseEvent OnMessageGiftClaimedResponse { get; }

		MessageUpdatedEvent OnMessageUpdated { get; }
	}

	public interface IMessageItemView
	{
		IFeedEventDispatcher FeedEventDispatcher { get; set; }

		IFightEventDispatcher FightEventDispatcher { get; set; }

		/// <summary>
		/// Message is get-only while Init takes a Message, so through this interface a message can
		/// be handed over only by calling Init.
		/// </summary>
		global::Lorrorio.SabersEdge.Data.Message Message { get; }

		void Init(global::Lorrorio.SabersEdge.Data.Message message);
	}

	public interface IMessagePopupView
	{
		IMessageDataEventDispatcher DataEventDispatcher { get; set; }

		IFeedEventDispatcher FeedEventDispatcher { get; set; }

		void Close();
	}

	/// <summary>
	/// Each call returns at once as void and reports later through onComplete, with a ServiceResult
	/// first and then the data. ClaimMessageGift, ReadMessage and DeleteMessage pass a Message back
	/// beside the result. GetUserMessages and GetFriends pass a sequence.
	/// </summary>
	public interface IMessageService
	{
		void GetUserMessages(System.Action<ServiceResult, System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Message>> onComplete);

		void ClaimMessageGift(global::Lorrorio.SabersEdge.Data.Message message, System.Action<ServiceResult, global::Lorrorio.SabersEdge.Data.Message> onComplete);

		void ReadMessage(global::Lorrorio.SabersEdge.Data.Message message, System.Action<ServiceResult, global::Lorrorio.SabersEdge.Data.Message> onComplete);

		void DeleteMessage(global::Lorrorio.SabersEdge.Data.Message message, System.Action<ServiceResult, global::Lorrorio.SabersEdge.Data.Message> onComplete);

		void GetFriends(System.Action<ServiceResult, System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Friend>> onComplete);
	}

	public interface ITabSelectionEventDispatcher
	{
		OpenFeedEvent OnOpenFeed { get; }

		CloseFeedEvent OnCloseFeed { get; }

		OpenFriendListEvent OnOpenFriendList { get; }

		CloseFriendListEvent OnCloseFriendList { get; }

		OpenComposeEvent OnOpenCompose { get; }

		CloseComposeEvent OnCloseCompose { get; }

		OpenGiftingEvent OnOpenGifting { get; }

		CloseGiftingEvent OnCloseGifting { get; }
	}

	/// <summary>
	/// Success holds 0, so default(ServiceResult), and any unassigned field of this type, reads as
	/// Success.
	/// </summary>
	public enum ServiceResult
	{
		Success,
		Failure
	}
}

namespace Lorrorio.SabersEdge.Multiplayer
{
	public interface IMultiplayerService
	{
		void GetMatches(int eventId, System.Action<MultiplayerServiceResult, global::Lorrorio.SabersEdge.Data.ServiceResponseMultiplayerGetMatches> onComplete);

		void ClaimReward(int eventId, System.Action<MultiplayerServiceResult, global::Lorrorio.SabersEdge.Data.ServiceResponseMultiplayerSendParticipationReward> onComplete);

		/// <summary>
		/// This callback takes three arguments: a result, a ServerProfile and an int. Action type
		/// arguments carry no names, so the int is known only by its position.
		/// </summary>
		void SetNickname(string newNickname, System.Action<MultiplayerServiceResult, global::Lorrorio.SabersEdge.Data.ServerProfile, int> onComplete);
	}

	/// <summary>
	/// Conflict is 2, a third outcome beside Success (0) and Failure (1).
	/// </summary>
	public enum MultiplayerServiceResult
	{
		Success,
		Failure,
		Conflict
	}
}

namespace Lorrorio.SabersEdge.Notifier
{
	public enum NotifierType
	{
		Navigation = 0,
		Crew = 1,
		Loot = 2,
		Bounties = 3,
		Inbox = 4
	}
}

namespace Lorrorio.SabersEdge.Serialization
{
	public enum SerializationFormat
	{
		ThriftBinary,
		ThriftJson,
		ThriftSimpleJson,
		Json
	}
}

namespace Lorrorio.SabersEdge.Services
{
	/// <summary>
	/// Error is 0 here, so default(AuthenticationServiceResult) reads as Error rather than Success;
	/// in DataServiceResult and ServiceResult, 0 is Success instead.
	/// </summary>
	public enum AuthenticationServiceResult
	{
		Error = 0,
		Success = 1,
		Failure = 2
	}

	/// <summary>
	/// Success is 2, not 0, so code must test against the named member; casting the integer 1 gives
	/// Failure, and 3 is NotEnoughStones.
	/// </summary>
	public enum CurrencyConversionResult
	{
		Error = 0,
		Failure = 1,
		Success = 2,
		NotEnoughStones = 3
	}

	public enum DataServiceResult
	{
		Success = 0,
		Failure = 1
	}

	/// <summary>
	/// Same first three values as GameLogicResult, with NotEnoughCurrency (3) and EventNotActive
	/// (4) added after Success.
	/// </summary>
	public enum EncounterServiceResult
	{
		Error = 0,
		Failure = 1,
		Success = 2,
		NotEnoughCurrency = 3,
		EventNotActive = 4
	}

	public enum GameLogicResult
	{
		Error = 0,
		Failure = 1,
		Success = 2
	}

	/// <summary>
	/// LoginAsGuest and LoginWithFacebook report a LoginData rather than a result enum, and
	/// FacebookAccountExists reports a bool. The migrate, remigrate and reset calls report an
	/// AuthenticationServiceResult. GetServerTime passes a string beside that result.
	/// </summary>
	public interface IAuthenticationService
	{
		string UserID { get; }

		int AccountID { get; }

		void LoginAsGuest(System.Action<LoginData> onComplete);

		void LoginWithFacebook(string userId, string accessToken, System.Action<LoginData> onComplete);

		void FacebookAccountExists(System.Action<bool> onComplete);

		void MigrateToFacebook(System.Action<AuthenticationServiceResult> onComplete);

		void RemigrateToFacebook(System.Action<AuthenticationServiceResult> onComplete);

		void ResetAccount(System.Action<AuthenticationServiceResult> onComplete);

		void GetServerTime(System.Action<AuthenticationServiceResult, string> onComplete);
	}

	/// <summary>
	/// Apart from RetrieveData, every member is a get-only property. RetrieveData's callback
	/// carries only a DataServiceResult and no data. Most properties are IEnumerable, so each
	/// enumeration goes back to whatever source the implementer returns.
	/// </summary>
	public interface IDataService
	{
		global::Lorrorio.SabersEdge.Data.DesignConfiguration DesignConfiguration { get; }

		global::Lorrorio.SabersEdge.Data.GameConfiguration GameConfiguration { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.AIDifficulty> AIDifficulties { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Character> Characters { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.ScenarioType> ScenarioTypes { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Encounter> Encounters { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Enemy> Enemies { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Event> Events { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Faction> Factions { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.GearVisual> GearVisuals { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.IAPItem> IAPItems { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.IAPVisual> IAPVisuals { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Location> Locations { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.LootPack> LootPacks { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.LootTable> LootTables { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Quest> Quests { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.QuestEntityData> QuestEntitiesData { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Region> Regions { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.SpecialType> SpecialTypes { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.TileType> TileTypes { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.WeaponType> WeaponTypes { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.AchievementData> AchievementsData { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Reward> Rewards { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.DailyBountiesData> DailyBountiesData { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.PowerRegulator> PowerRegulators { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.RandomEncounterDialogue> RandomEncounterDialogues { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.XpPack> XpPacks { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.StatsTypeInfo> StatsTypeInfos { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.GridConfiguration> GridConfigurations { get; }

		System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.PrefightTip> PrefightTips { get; }

		/// <summary>
		/// LoadingTips is a single object, like DesignConfiguration and GameConfiguration, rather
		/// than a sequence.
		/// </summary>
		global::Lorrorio.SabersEdge.Data.LoadingTips LoadingTips { get; }

		void RetrieveData(System.Action<DataServiceResult> onComplete);
	}

	/// <summary>
	/// The two start calls report only a result. EndEncounter, EndMultiplayerEncounter and
	/// AutomateEncounter also pass an EncounterEndResult. EndEncounter takes no Encounter argument,
	/// unlike EndMultiplayerEncounter.
	/// </summary>
	public interface IEncounterService
	{
		void StartEncounter(global::Lorrorio.SabersEdge.Data.Encounter encounter, System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Character> activeCrew, System.Action<EncounterServiceResult> onComplete);

		void StartMultiplayerEncounter(global::Lorrorio.SabersEdge.Data.Encounter encounter, System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Character> activeCrew, System.Action<EncounterServiceResult> onComplete);

		void EndEncounter(global::Lorrorio.SabersEdge.Data.Currency bonusLootedCurrency, int rating, System.Action<EncounterServiceResult, EncounterEndResult> onComplete);

		void EndMultiplayerEncounter(global::Lorrorio.SabersEdge.Data.Encounter encounter, bool victory, global::Lorrorio.SabersEdge.Data.Currency bonusCurrency, System.Action<EncounterServiceResult, EncounterEndResult> onComplete);

		void AutomateEncounter(global::Lorrorio.SabersEdge.Data.Encounter encounter, System.Action<EncounterServiceResult, EncounterEndResult> onComplete);

		void RefreshReward(global::Lorrorio.SabersEdge.Data.Encounter encounter, System.Action<EncounterServiceResult> onComplete);
	}

	/// <summary>
	/// GetDoubloonsCurrencyConversion and GetEnergyCurrencyConversion report a
	/// CurrencyConversionInfo. ConvertDoubloonsCurrency and ConvertEnergyCurrency report a
	/// CurrencyConversionResult, whose members include NotEnoughStones.
	/// </summary>
	public interface IGameCurrencyPurchaseService
	{
		void PurchaseLootPack(global::Lorrorio.SabersEdge.Data.LootPack pack, global::Lorrorio.SabersEdge.Data.LootPackOption option, bool free, System.Action<GameCurrencyPurchaseResult, global::Lorrorio.SabersEdge.Data.RewardItem> onComplete);

		void GetDoubloonsCurrencyConversion(int doubloons, System.Action<CurrencyConversionInfo> onComplete);

		void GetEnergyCurrencyConversion(System.Action<CurrencyConversionInfo> onComplete);

		void ConvertDoubloonsCurrency(int doubloons, System.Action<CurrencyConversionResult> onComplete);

		void ConvertEnergyCurrency(System.Action<CurrencyConversionResult> onComplete);

		void PurchaseSkillUpgrade(global::Lorrorio.SabersEdge.Data.Character character, string skillId, global::Lorrorio.SabersEdge.Data.AbilityType abilityType, int quantity, System.Action<GameCurrencyPurchaseResult> onComplete);

		void PurchaseGearUpgrade(Gear target, System.Action<GameCurrencyPurchaseResult> onComplete);

		/// <summary>
		/// packQuantities maps string keys to int counts; a Dictionary cannot hold two equal keys,
		/// so each key appears once per call.
		/// </summary>
		void PurchaseXpUpgrade(System.Collections.Generic.Dictionary<string, int> packQuantities, global::Lorrorio.SabersEdge.Data.Character character, System.Action<GameCurrencyPurchaseResult> onComplete);

		void PurchaseIapWithHardCurrency(global::Lorrorio.SabersEdge.Data.IAPItem item, System.Action<GameCurrencyPurchaseResult, global::Lorrorio.SabersEdge.Data.RewardItem> onComplete);
	}

	public interface IGameLogicService
	{
		void RetrieveLootPacksInfo(System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.LootPack> packs, System.Action<GameLogicResult, System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.StoreLootpack>> onComplete);

		void RetrieveIAPInfo(System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.IAPItem> items, System.Action<GameLogicResult, System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.StoreIAP>> onComplete);

		/// <summary>
		/// The callback passes GameLogicResult, int, double and Currency in that order. Action type
		/// arguments are unnamed, so the int and double are told apart only by position.
		/// </summary>
		void RetrieveDailyReward(System.Action<GameLogicResult, int, double, global::Lorrorio.SabersEdge.Data.Currency> onComplete);

		void CharacterUpgrade(global::Lorrorio.SabersEdge.Data.Character character, System.Action<GameLogicResult> onComplete);

		void ClaimReward(string rewardId, System.Action<GameLogicResult, global::Lorrorio.SabersEdge.Data.RewardItem> onComplete);

		void ClaimDailyBountyReward(string bountyId, System.Action<GameLogicResult> onComplete);

		void EquipGearSetSlots(global::Lorrorio.SabersEdge.Data.Character character, System.Collections.Generic.List<int> gearSetRequirementIndexes, System.Action<GameLogicResult> onComplete);

		void UpgradeGearSet(global::Lorrorio.SabersEdge.Data.Character character, System.Action<GameLogicResult> onComplete);
	}

	/// <summary>
	/// Up is 0, so default(KillSwitchResult) reads as Up.
	/// </summary>
	public enum KillSwitchResult
	{
		Up = 0,
		Down = 1,
		Error = 2
	}

	public interface IKillSwitchService
	{
		void RequestKillSwitch(System.Action<KillSwitchResult> onComplete);
	}

	/// <summary>
	/// AlreadyProcessed (3) is a separate outcome from Success (1) and Failure (2), and 0 is Error.
	/// </summary>
	public enum PurchaseValidationResult
	{
		Error = 0,
		Success = 1,
		Failure = 2,
		AlreadyProcessed = 3
	}

	public interface IPurchaseValidationService
	{
		void Validate(global::Lorrorio.IAP.PurchaseInfo info, global::Lorrorio.SabersEdge.Data.IAPItem item, System.Action<PurchaseValidationResult, global::Lorrorio.SabersEdge.Data.RewardItem> onComplete);
	}

	/// <summary>
	/// SaveNotNeeded (2) sits apart from Success (0) and Failure (1), so a test for == Success does
	/// not match it.
	/// </summary>
	public enum SaveGameResult
	{
		Success = 0,
		Failure = 1,
		SaveNotNeeded = 2
	}

	/// <summary>
	/// Results come two ways: through the OnGameSaved event, and for SavePlayerProgression and
	/// SavePlayerTracking through an optional callback. Save and SavePlayer take no callback.
	/// Optional defaults such as force = false and onComplete = null are compiled into each caller,
	/// so changing them here reaches a caller only when that caller is rebuilt.
	/// </summary>
	public interface ISaveGameService
	{
		event System.Action<SaveGameResult> OnGameSaved;

		System.DateTime LastSuccessfulSave { get; }

		void Save();

		void SavePlayer(bool force = false);

		void SavePlayerProgression(System.Action<SaveGameResult> onComplete = null);

		void SavePlayerTracking(System.Action<SaveGameResult> onComplete = null);
	}

	public interface ISubscriptionService
	{
		void Tick(System.Action<TickResult> onComplete);
	}

	/// <summary>
	/// Unlike the other services, these two methods return an int directly instead of reporting
	/// through a callback; both take the same AIDifficulty.
	/// </summary>
	public interface ITuningService
	{
		int GetMinChainForce(global::Lorrorio.SabersEdge.Data.AIDifficulty difficulty);

		int GetMaxChainForce(global::Lorrorio.SabersEdge.Data.AIDifficulty difficulty);
	}

	/// <summary>
	/// No initializers, so Error is 0 and Success is 1, and default reads as Error.
	/// </summary>
	public enum SubscriptionServiceResult
	{
		Error,
		Success
	}

	public enum VersionServiceResult
	{
		Error = 0,
		UpToDate = 1,
		MandatoryUpdate = 2
	}

	public interface IVersionService
	{
		void CheckVersion(System.Action<VersionServiceResult> onComplete);
	}
}

namespace Lorrorio.SabersEdge.Social
{
	public enum FacebookLocation
	{
		Banner,
		Settings,
		Reminder
	}

	public enum FriendServiceResult
	{
		Success,
		Failure
	}

	/// <summary>
	/// Unlike IMessageService.GetFriends, this takes a userId and reports a FriendServiceResult
	/// instead of ServiceResult.
	/// </summary>
	public interface IFriendService
	{
		void GetFriends(string userId, System.Action<FriendServiceResult, System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.Friend>> onComplete);
	}
}

namespace Lorrorio.SabersEdge.Store
{
	/// <summary>
	/// Same layout as GameLogicResult: Error 0, Failure 1, Success 2.
	/// </summary>
	public enum InsufficientFundsResult
	{
		Error = 0,
		Failure = 1,
		Success = 2
	}

	public interface IInsufficientFundsPopupView
	{
		IStoreEventDispatcher StoreEventDispatcher { get; set; }
	}

	public interface IPromotionTabItemView
	{
		bool IsPurchasable { get; }
	}

	public interface IStoreController
	{
		IStoreEventDispatcher StoreEventDispatcher { get; set; }

		IStoreService StoreService { get; set; }
	}

	public interface IStoreEventDispatcher
	{
		OpenStoreClickedEvent OnOpenStoreClicked { get; }

		CloseStoreClickedEvent OnCloseStoreClicked { get; }

		StoreViewOpenedEvent OnStoreViewOpened { get; }

		StoreViewClosedEvent OnStoreViewClosed { get; }

		OpenStoreEvent OnOpenStore { get; }

		CloseStoreEvent OnCloseStore { get; }

		PurchaseServiceErrorEvent OnPurchaseServiceError { get; }

		PurchaseCancelledEvent OnPurchaseCancelled { get; }

		PurchaseSuccessfulEvent OnPurchaseSuccessful { get; }

		PurchaseFailedEvent OnPurchaseFailed { get; }

		IAPItemClicked OnIAPItemClicked { get; }

		IAPItemsRetrievedEvent OnIAPItemsRetrieved { get; }

		InsufficientFundsEvent OnInsufficientFunds { get; }

		OpenInsufficientDoubloonsEvent OnOpenInsufficientDoubloons { get; }

		OpenInsufficientStonesEvent OnOpenInsufficientStones { get; }

		OpenInsufficientEnergyEvent OnOpenInsufficientEnergy { get; }

		CancelBuyMoreEvent OnCancelBuyMore { get; }

		AcceptBuyDoubloonsPackEvent OnAcceptBuyDoubloonsPack { get; }

		AcceptBuyMoreStonesEvent OnAcceptBuyMoreStones { get; }

		AcceptBuyEnergyEvent OnAcceptBuyEnergy { get; }

		PurchaseLootPackEvent OnPurchaseLootPack { get; }
	}

	public interface IStoreItemView
	{
		IStoreEventDispatcher StoreEventDispatcher { get; set; }

		global::Lorrorio.SabersEdge.Data.IAPItem IAPItem { get; set; }

		void Init();
	}

	/// <summary>
	/// Every member from CharacterSkill at 0 to GearSet at 20 carries an explicit value with no
	/// gap, so a new member given 21 leaves all existing values unchanged.
	/// </summary>
	public enum StoreLocation
	{
		CharacterSkill = 0,
		CurrencyBarStore = 1,
		CurrencyConverter = 2,
		ClaimReward = 3,
		DailyBounty = 4,
		LootPack = 5,
		Forge = 6,
		Prefight = 7,
		MultiplayerEvent = 8,
		WorldBanner = 9,
		ReputationLevel = 10,
		EncounterReward = 11,
		SpecialTiles = 12,
		DailyReward = 13,
		SkillUpgrade = 14,
		ForgeUpgrade = 15,
		MessageBox = 16,
		DebugCommand = 17,
		DeepLink = 18,
		XpUpgrade = 19,
		GearSet = 20
	}

	/// <summary>
	/// Succeeded is 0 and the four other outcomes are 1 to 4. RetrieveItems passes this enum
	/// directly, while PurchaseItem reports a StoreServiceResultInfo instead.
	/// </summary>
	public enum StoreServiceResult
	{
		Succeeded = 0,
		ServiceError = 1,
		ValidationError = 2,
		ValidationFailed = 3,
		UserCancelled = 4
	}

	public interface IStoreService
	{
		void RetrieveItems(System.Action<StoreServiceResult, System.Collections.Generic.IEnumerable<global::Lorrorio.SabersEdge.Data.IAPItem>> onComplete);

		void PurchaseItem(global::Lorrorio.SabersEdge.Data.IAPItem item, System.Action<StoreServiceResultInfo> onComplete);
	}

	public interface IStoreView
	{
		IStoreEventDispatcher StoreEventDispatcher { get; set; }
	}

	public enum StoreTab
	{
		Promotions = 0,
		StonePacks = 1
	}
}

namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
	public enum EventServiceResult
	{
		Success = 0,
		Failure = 1
	}

	/// <summary>
	/// The global:: names matter here: an unqualified Events inside this namespace would bind to
	/// the Lorrorio.SabersEdge.Events namespace rather than to Data.Events. GetEvents reports that
	/// Data.Events value, while GetEventById reports a single Data.Event.
	/// </summary>
	public interface IEventService
	{
		void GetEvents(System.Action<EventServiceResult, global::Lorrorio.SabersEdge.Data.Events> onComplete);

		void GetEventById(string eventDefinitionId, System.Action<EventServiceResult, global::Lorrorio.SabersEdge.Data.Event> onComplete);

		void JoinMultiplayerEvent(global::Lorrorio.SabersEdge.Data.MultiplayerEvent mpEvent, System.Action<EventServiceResult, global::Lorrorio.SabersEdge.Data.ServiceResponseMultiplayerJoinEvent> onComplete);
	}

	public interface ITimeLimitedEventController
	{
		ITimeLimitedEventDispatcher TimeLimitedEventDispatcher { get; set; }

		IEventService EventService { get; set; }
	}

	public interface ITimeLimitedEventDispatcher
	{
		TimeLimitedEventsReceived OnEventsReceived { get; }

		TrackedEventEndedEvent OnEventExpired { get; }
	}

	public interface IWorldBannerView
	{
		ITimeLimitedEventDispatcher TimeLimitedEventDispatcher { get; set; }
	}
}

namespace Lorrorio.SabersEdge.WorldMap
{
	public interface IWorldMapController
	{
		IWorldMapEventDispatcher WorldMapEventDispatcher { get; set; }
	}

	/// <summary>
	/// PanelClosedEvent and PanelOpenedEvent each back two properties, prefight and forge, so only
	/// the property used tells a listener which panel it is hearing about.
	/// </summary>
	public interface IWorldMapEventDispatcher
	{
		ScreenOpenedEvent OnScreenOpened { get; }

		ScreenClosedEvent OnScreenClosed { get; }

		EnterWorldMapEvent OnEnterWorldMap { get; }

		MenuButtonClickedEvent OnMenuButtonClicked { get; }

		MenuCloseEvent OnMenuClose { get; }

		MenuOpenEvent OnMenuOpen { get; }

		WorldOverviewClickedEvent OnWorldOverviewClicked { get; }

		OnEncounterFightClickedEvent OnEncounterFightClicked { get; }

		PanelClosedEvent OnPrefightClosed { get; }

		PanelOpenedEvent OnPrefightOpened { get; }

		PanelClosedEvent OnForgeClosed { get; }

		PanelOpenedEvent OnForgeOpened { get; }

		SideQuestBannerClickedEvent OnSideQuestBannerClicked { get; }

		MultiplayerEventBannerClickedEvent OnMultiplayerBannerClicked { get; }
	}
}
