/*
 * Holds one game-wide configuration record: mostly string ids and id lists that point at other
 * configuration, quest, character and currency objects, plus one integer session count. Each
 * setter also raises the matching flag in __isset. Read fills the record from a Thrift protocol
 * stream by field number, Write emits it back, and ToString prints the flagged, non-null values.
 * The object-valued properties resolve their ids through PartialHelper on first use and keep the
 * result in a private cache field. That cache is not cleared when an id changes or when Read runs
 * again, so ids should be final before any resolving property is read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Implements the Thrift TBase contract through Read and Write, and is also an IComponent, so
  /// other code can treat it like any other component. All state lives in the id fields, the
  /// __isset flags and the lazily filled cache fields below.
  /// </summary>
  [System.Serializable] 
  public class GameConfiguration : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Records which properties have been assigned since construction. Every setter raises its flag
    /// even when the assigned value is null, and nothing here lowers a flag again. Because Isset is
    /// a struct, copying this field copies the flags rather than sharing them.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// Has one bool per wire field, named after that field. All flags start false because a new
    /// struct is zeroed.
    /// </summary>
    [System.Serializable] 
    public struct Isset {
      public bool id;
      public bool defaultCharacterIds;
      public bool defaultCurrencyId;
      public bool gameplayConfigurationId;
      public bool characterConfigurationId;
      public bool gearConfigurationId;
      public bool commandConfigurationId;
      public bool aiConfigurationId;
      public bool rewardConfigurationId;
      public bool encounterConfigurationId;
      public bool randomEncounterConfigurationId;
      public bool environmentConfigurationId;
      public bool notificationConfigurationId;
      public bool unlockConfigurationId;
      public bool upgradeConfigurationId;
      public bool storeConfigurationId;
      public bool notifiersConfigurationId;
      public bool uiConfigurationId;
      public bool mainQuestIds;
      /// <summary>
      /// This is the only flag for a value-type field. ToString relies on it alone for
      /// NbSessionBeforeSecondDownload, because an int can never be null.
      /// </summary>
      public bool nbSessionBeforeSecondDownload;
      public bool stoneCurrencyVisualId;
      public bool doubloonCurrencyVisualId;
      public bool energyCurrencyVisualId;
      public bool automatonCustomCurrencyId;
      public bool multiplayerCurrencyIds;
      public bool facebookEventId;
    }

    /// <summary>
    /// Leaves every id null, the session count at 0 and every flag false, so a new instance writes
    /// only field 20 until values are assigned.
    /// </summary>
    public GameConfiguration() {
    }

    /// <summary>
    /// Caches the Character list resolved from DefaultCharacterIds. It stays null until the getter
    /// first runs.
    /// </summary>
    private List<Character> _defaultCharacters = null;

    public List<Character> DefaultCharacters {
      get {
        // The cache is filled only while it is null. If the helper returns null, the lookup is
        // tried again on the next access. A non-null result is reused from then on, even if
        // DefaultCharacterIds is later replaced.
        if (_defaultCharacters == null) {
          // Resolution is delegated entirely to PartialHelper.GetList. The ids are passed as they
          // stand, including a null list if DefaultCharacterIds was never set.
          _defaultCharacters = PartialHelper.GetList<Character>(DefaultCharacterIds);
        }
        return _defaultCharacters;
      }
    }

    /// <summary>
    /// Caches the Currency resolved from DefaultCurrencyId.
    /// </summary>
    private Currency _defaultCurrency = null;

    public Currency DefaultCurrency {
      get {
        // Uses the same lazy pattern as DefaultCharacters, but resolves a single object with
        // GetComponent instead of a list with GetList.
        if (_defaultCurrency == null) {
          _defaultCurrency = PartialHelper.GetComponent<Currency>(DefaultCurrencyId);
        }
        return _defaultCurrency;
      }
    }

    /// <summary>
    /// Caches the object resolved from GameplayConfigurationId. The configuration caches that
    /// follow work the same way, one cache field per id property.
    /// </summary>
    private GameplayConfiguration _gameplayConfiguration = null;

    public GameplayConfiguration GameplayConfiguration {
      get {
        if (_gameplayConfiguration == null) {
          _gameplayConfiguration = PartialHelper.GetComponent<GameplayConfiguration>(GameplayConfigurationId);
        }
        return _gameplayConfiguration;
      }
    }

    private CharacterConfiguration _characterConfiguration = null;

    public CharacterConfiguration CharacterConfiguration {
      get {
        if (_characterConfiguration == null) {
          _characterConfiguration = PartialHelper.GetComponent<CharacterConfiguration>(CharacterConfigurationId);
        }
        return _characterConfiguration;
      }
    }

    private GearConfiguration _gearConfiguration = null;

    public GearConfiguration GearConfiguration {
      get {
        if (_gearConfiguration == null) {
          _gearConfiguration = PartialHelper.GetComponent<GearConfiguration>(GearConfigurationId);
        }
        return _gearConfiguration;
      }
    }

    private CommandConfiguration _commandConfiguration = null;

    public CommandConfiguration CommandConfiguration {
      get {
        if (_commandConfiguration == null) {
          _commandConfiguration = PartialHelper.GetComponent<CommandConfiguration>(CommandConfigurationId);
        }
        return _commandConfiguration;
      }
    }

    private AIConfiguration _aiConfiguration = null;

    /// <summary>
    /// The getter reads AiConfigurationId and the property is named AIConfiguration. The
    /// capitalisation differs between the two, but they are paired here.
    /// </summary>
    public AIConfiguration AIConfiguration {
      get {
        if (_aiConfiguration == null) {
          _aiConfiguration = PartialHelper.GetComponent<AIConfiguration>(AiConfigurationId);
        }
        return _aiConfiguration;
      }
    }

    /// <summary>
    /// The cache is named for reward configuration, while its type and property are
    /// RewardsConfiguration. It is resolved from RewardConfigurationId.
    /// </summary>
    private RewardsConfiguration _rewardConfiguration = null;

    public RewardsConfiguration RewardsConfiguration {
      get {
        if (_rewardConfiguration == null) {
          _rewardConfiguration = PartialHelper.GetComponent<RewardsConfiguration>(RewardConfigurationId);
        }
        return _rewardConfiguration;
      }
    }

    private EncounterConfiguration _encounterConfiguration = null;

    public EncounterConfiguration EncounterConfiguration {
      get {
        if (_encounterConfiguration == null) {
          _encounterConfiguration = PartialHelper.GetComponent<EncounterConfiguration>(EncounterConfigurationId);
        }
        return _encounterConfiguration;
      }
    }

    private RandomEncounterConfiguration _randomEncounterConfiguration = null;

    public RandomEncounterConfiguration RandomEncounterConfiguration {
      get {
        if (_randomEncounterConfiguration == null) {
          _randomEncounterConfiguration = PartialHelper.GetComponent<RandomEncounterConfiguration>(RandomEncounterConfigurationId);
        }
        return _randomEncounterConfiguration;
      }
    }

    /// <summary>
    /// Also serves as the source of the two BRDF texture names further down. Reading either texture
    /// property therefore resolves this object first.
    /// </summary>
    private EnvironmentsConfiguration _environmentConfiguration = null;

    public EnvironmentsConfiguration EnvironmentsConfiguration {
      get {
        if (_environmentConfiguration == null) {
          _environmentConfiguration = PartialHelper.GetComponent<EnvironmentsConfiguration>(EnvironmentConfigurationId);
        }
        return _environmentConfiguration;
      }
    }

    private NotificationConfiguration _notificationConfiguration = null;

    public NotificationConfiguration NotificationConfiguration {
      get {
        if (_notificationConfiguration == null) {
          _notificationConfiguration = PartialHelper.GetComponent<NotificationConfiguration>(NotificationConfigurationId);
        }
        return _notificationConfiguration;
      }
    }

    private UnlockConfiguration _unlockConfiguration = null;

    public UnlockConfiguration UnlockConfiguration {
      get {
        if (_unlockConfiguration == null) {
          _unlockConfiguration = PartialHelper.GetComponent<UnlockConfiguration>(UnlockConfigurationId);
        }
        return _unlockConfiguration;
      }
    }

    private UpgradeConfiguration _upgradeConfiguration = null;

    public UpgradeConfiguration UpgradeConfiguration {
      get {
        if (_upgradeConfiguration == null) {
          _upgradeConfiguration = PartialHelper.GetComponent<UpgradeConfiguration>(UpgradeConfigurationId);
        }
        return _upgradeConfiguration;
      }
    }

    private StoreConfiguration _storeConfiguration = null;

    public StoreConfiguration StoreConfiguration {
      get {
        if (_storeConfiguration == null) {
          _storeConfiguration = PartialHelper.GetComponent<StoreConfiguration>(StoreConfigurationId);
        }
        return _storeConfiguration;
      }
    }

    private NotifiersConfiguration _notifiersConfiguration = null;

    public NotifiersConfiguration NotifiersConfiguration {
      get {
        if (_notifiersConfiguration == null) {
          _notifiersConfiguration = PartialHelper.GetComponent<NotifiersConfiguration>(NotifiersConfigurationId);
        }
        return _notifiersConfiguration;
      }
    }

    private UIConfiguration _uiConfiguration = null;

    /// <summary>
    /// Resolved from UiConfigurationId, which uses different capitalisation from the property name.
    /// </summary>
    public UIConfiguration UIConfiguration {
      get {
        if (_uiConfiguration == null) {
          _uiConfiguration = PartialHelper.GetComponent<UIConfiguration>(UiConfigurationId);
        }
        return _uiConfiguration;
      }
    }

    /// <summary>
    /// Caches the Quest list resolved from MainQuestIds, in the same way that DefaultCharacters
    /// resolves its list.
    /// </summary>
    private List<Quest> _mainQuests = null;

    public List<Quest> MainQuests {
      get {
        if (_mainQuests == null) {
          _mainQuests = PartialHelper.GetList<Quest>(MainQuestIds);
        }
        return _mainQuests;
      }
    }

    /// <summary>
    /// Caches a texture loaded from the Textures bundle rather than from an id property here. There
    /// is no matching __isset flag or wire field for it.
    /// </summary>
    private UnityEngine.Texture _crewBRDFTexture = null;

    public UnityEngine.Texture CrewBRDFTexture {
      get {
        if (_crewBRDFTexture == null) {
          // The asset name comes from EnvironmentsConfiguration.CrewBRDFTexture. That property
          // must resolve to a non-null object, or this member access throws. The as cast yields
          // null when the loaded asset is not a Texture, so the load is repeated on the next
          // access.
          _crewBRDFTexture = Lorrorio.AssetBundles.ContentProvider.Instance.LoadBundledAsset(Lorrorio.AssetBundles.BundleDependencies.Textures, EnvironmentsConfiguration.CrewBRDFTexture)
as
UnityEngine.Texture;
        }
        return _crewBRDFTexture;
      }
    }

    /// <summary>
    /// Caches the prefight texture in the same way as _crewBRDFTexture. The asset name is read from
    /// the same environments configuration object.
    /// </summary>
    private UnityEngine.Texture _prefightBRDFTexture = null;

    public UnityEngine.Texture PrefightBRDFTexture {
      get {
        if (_prefightBRDFTexture == null) {
          _prefightBRDFTexture = Lorrorio.AssetBundles.ContentProvider.Instance.LoadBundledAsset(Lorrorio.AssetBundles.BundleDependencies.Textures, EnvironmentsConfiguration.PrefightBRDFTexture)
as
UnityEngine.Texture;
        }
        return _prefightBRDFTexture;
      }
    }

    /// <summary>
    /// Caches the CurrencyVisual resolved from StoneCurrencyVisualId. The doubloon and energy
    /// caches below are filled the same way from their own ids.
    /// </summary>
    private CurrencyVisual _stoneCurrencyVisual = null;

    public CurrencyVisual StoneCurrencyVisual {
      get {
        if (_stoneCurrencyVisual == null) {
          _stoneCurrencyVisual = PartialHelper.GetComponent<CurrencyVisual>(StoneCurrencyVisualId);
        }
        return _stoneCurrencyVisual;
      }
    }

    private CurrencyVisual _doubloonCurrencyVisual = null;

    public CurrencyVisual DoubloonCurrencyVisual {
      get {
        if (_doubloonCurrencyVisual == null) {
          _doubloonCurrencyVisual = PartialHelper.GetComponent<CurrencyVisual>(DoubloonCurrencyVisualId);
        }
        return _doubloonCurrencyVisual;
      }
    }

    /// <summary>
    /// The cache field is spelled _eneryCurrencyVisual. It still backs EnergyCurrencyVisual and is
    /// filled from EnergyCurrencyVisualId.
    /// </summary>
    private CurrencyVisual _eneryCurrencyVisual = null;

    public CurrencyVisual EnergyCurrencyVisual {
      get {
        if (_eneryCurrencyVisual == null) {
          _eneryCurrencyVisual = PartialHelper.GetComponent<CurrencyVisual>(EnergyCurrencyVisualId);
        }
        return _eneryCurrencyVisual;
      }
    }

    /// <summary>
    /// Resolves one CustomCurrency from AutomatonCustomCurrencyId, whereas MultiplayerCurrencies
    /// below resolves a list.
    /// </summary>
    private CustomCurrency _automatonCurrency = null;

    public CustomCurrency AutomatonCurrency {
      get {
        if (_automatonCurrency == null) {
          _automatonCurrency = PartialHelper.GetComponent<CustomCurrency>(AutomatonCustomCurrencyId);
        }
        return _automatonCurrency;
      }
    }

    /// <summary>
    /// Caches the CustomCurrency list built from MultiplayerCurrencyIds.
    /// </summary>
    private List<CustomCurrency> _multiplayerCurrencies = null;

    public List<CustomCurrency> MultiplayerCurrencies {
      get {
        if (_multiplayerCurrencies == null) {
          _multiplayerCurrencies = PartialHelper.GetList<CustomCurrency>(MultiplayerCurrencyIds);
        }
        return _multiplayerCurrencies;
      }
    }

    /// <summary>
    /// Wire field 1. Like every id below, it is written only when non-null and printed only when
    /// both non-null and flagged.
    /// </summary>
    private string _id = null;
    public string Id {
      get {
        return _id;
      }
      // Raises the flag before storing the value. Assigning null therefore still marks the field
      // as set, although Write and ToString both skip a null value.
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    /// <summary>
    /// Wire field 2. The list is stored by reference, so later changes to the caller's list show up
    /// here and in the next Write.
    /// </summary>
    private List<string> _defaultCharacterIds = null;
    public List<string> DefaultCharacterIds {
      get {
        return _defaultCharacterIds;
      }
      // Replacing the list does not touch the _defaultCharacters cache.
      set {
        __isset.defaultCharacterIds = true;
        this._defaultCharacterIds = value;
      }
    }

    private string _defaultCurrencyId = null;
    public string DefaultCurrencyId {
      get {
        return _defaultCurrencyId;
      }
      set {
        __isset.defaultCurrencyId = true;
        this._defaultCurrencyId = value;
      }
    }

    private string _gameplayConfigurationId = null;
    public string GameplayConfigurationId {
      get {
        return _gameplayConfigurationId;
      }
      set {
        __isset.gameplayConfigurationId = true;
        this._gameplayConfigurationId = value;
      }
    }

    private string _characterConfigurationId = null;
    public string CharacterConfigurationId {
      get {
        return _characterConfigurationId;
      }
      set {
        __isset.characterConfigurationId = true;
        this._characterConfigurationId = value;
      }
    }

    private string _gearConfigurationId = null;
    public string GearConfigurationId {
      get {
        return _gearConfigurationId;
      }
      set {
        __isset.gearConfigurationId = true;
        this._gearConfigurationId = value;
      }
    }

    private string _commandConfigurationId = null;
    public string CommandConfigurationId {
      get {
        return _commandConfigurationId;
      }
      set {
        __isset.commandConfigurationId = true;
        this._commandConfigurationId = value;
      }
    }

    private string _aiConfigurationId = null;
    public string AiConfigurationId {
      get {
        return _aiConfigurationId;
      }
      set {
        __isset.aiConfigurationId = true;
        this._aiConfigurationId = value;
      }
    }

    private string _rewardConfigurationId = null;
    public string RewardConfigurationId {
      get {
        return _rewardConfigurationId;
      }
      set {
        __isset.rewardConfigurationId = true;
        this._rewardConfigurationId = value;
      }
    }

    private string _encounterConfigurationId = null;
    public string EncounterConfigurationId {
      get {
        return _encounterConfigurationId;
      }
      set {
        __isset.encounterConfigurationId = true;
        this._encounterConfigurationId = value;
      }
    }

    private string _randomEncounterConfigurationId = null;
    public string RandomEncounterConfigurationId {
      get {
        return _randomEncounterConfigurationId;
      }
      set {
        __isset.randomEncounterConfigurationId = true;
        this._randomEncounterConfigurationId = value;
      }
    }

    private string _environmentConfigurationId = null;
    public string EnvironmentConfigurationId {
      get {
        return _environmentConfigurationId;
      }
      set {
        __isset.environmentConfigurationId = true;
        this._environmentConfigurationId = value;
      }
    }

    private string _notificationConfigurationId = null;
    public string NotificationConfigurationId {
      get {
        return _notificationConfigurationId;
      }
      set {
        __isset.notificationConfigurationId = true;
        this._notificationConfigurationId = value;
      }
    }

    private string _unlockConfigurationId = null;
    public string UnlockConfigurationId {
      get {
        return _unlockConfigurationId;
      }
      set {
        __isset.unlockConfigurationId = true;
        this._unlockConfigurationId = value;
      }
    }

    private string _upgradeConfigurationId = null;
    public string UpgradeConfigurationId {
      get {
        return _upgradeConfigurationId;
      }
      set {
        __isset.upgradeConfigurationId = true;
        this._upgradeConfigurationId = value;
      }
    }

    private string _storeConfigurationId = null;
    public string StoreConfigurationId {
      get {
        return _storeConfigurationId;
      }
      set {
        __isset.storeConfigurationId = true;
        this._storeConfigurationId = value;
      }
    }

    private string _notifiersConfigurationId = null;
    public string NotifiersConfigurationId {
      get {
        return _notifiersConfigurationId;
      }
      set {
        __isset.notifiersConfigurationId = true;
        this._notifiersConfigurationId = value;
      }
    }

    private string _uiConfigurationId = null;
    public string UiConfigurationId {
      get {
        return _uiConfigurationId;
      }
      set {
        __isset.uiConfigurationId = true;
        this._uiConfigurationId = value;
      }
    }

    private List<string> _mainQuestIds = null;
    public List<string> MainQuestIds {
      get {
        return _mainQuestIds;
      }
      set {
        __isset.mainQuestIds = true;
        this._mainQuestIds = value;
      }
    }

    /// <summary>
    /// Wire field 20, the only integer field. Its default is 0, and unlike the other fields it is
    /// written whatever its value.
    /// </summary>
    private int _nbSessionBeforeSecondDownload;
    public int NbSessionBeforeSecondDownload {
      get {
        return _nbSessionBeforeSecondDownload;
      }
      set {
        __isset.nbSessionBeforeSecondDownload = true;
        this._nbSessionBeforeSecondDownload = value;
      }
    }

    private string _stoneCurrencyVisualId = null;
    public string StoneCurrencyVisualId {
      get {
        return _stoneCurrencyVisualId;
      }
      set {
        __isset.stoneCurrencyVisualId = true;
        this._stoneCurrencyVisualId = value;
      }
    }

    private string _doubloonCurrencyVisualId = null;
    public string DoubloonCurrencyVisualId {
      get {
        return _doubloonCurrencyVisualId;
      }
      set {
        __isset.doubloonCurrencyVisualId = true;
        this._doubloonCurrencyVisualId = value;
      }
    }

    private string _energyCurrencyVisualId = null;
    public string EnergyCurrencyVisualId {
      get {
        return _energyCurrencyVisualId;
      }
      set {
        __isset.energyCurrencyVisualId = true;
        this._energyCurrencyVisualId = value;
      }
    }

    private string _automatonCustomCurrencyId = null;
    public string AutomatonCustomCurrencyId {
      get {
        return _automatonCustomCurrencyId;
      }
      set {
        __isset.automatonCustomCurrencyId = true;
        this._automatonCustomCurrencyId = value;
      }
    }

    /// <summary>
    /// Wire field 26, the highest field number Read recognises.
    /// </summary>
    private List<string> _multiplayerCurrencyIds = null;
    public List<string> MultiplayerCurrencyIds {
      get {
        return _multiplayerCurrencyIds;
      }
      set {
        __isset.multiplayerCurrencyIds = true;
        this._multiplayerCurrencyIds = value;
      }
    }

    /// <summary>
    /// Wire field 24. Write emits it between fields 23 and 25, and Read handles it after field 26.
    /// </summary>
    private string _facebookEventId = null;
    public string FacebookEventId {
      get {
        return _facebookEventId;
      }
      set {
        __isset.facebookEventId = true;
        this._facebookEventId = value;
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker and dispatches on field number. A field only takes effect
    /// when its wire type matches the expected type. Fields that are absent from the stream keep
    /// their previous values and flags, so calling Read on a used instance merges into it rather
    /// than resetting it.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      // Must be paired with ReadStructEnd after the loop, so that protocols which track nesting
      // stay balanced.
      iprot.ReadStructBegin();
      while (true)
      {
        // Each field header carries both a number and a type. The number picks the property and
        // the type is checked before any value is read.
        field = iprot.ReadFieldBegin();
        // Stop is the only way out of the loop. A stream that ends without Stop leaves the outcome
        // to the protocol's read calls.
        if (field.Type == TType.Stop) { 
          break;
        }
        // The cases are matched by number, so their order in this switch has no effect.
        switch (field.ID)
        {
          case 1:
            // The type guard is needed because reading a string when the wire holds another type
            // would desynchronise the stream.
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one before its elements are read. For example,
                // if field 2 appears twice, with ["a"] and then ["b","c"], the result is
                // ["b","c"], not a merge of the two.
                DefaultCharacterIds = new List<string>();
                TList _list18 = iprot.ReadListBegin();
                // The loop runs exactly the Count given in the list header. A count of 0 leaves an
                // empty but non-null list with the flag raised.
                for( int _i19 = 0; _i19 < _list18.Count; ++_i19)
                {
                  string _elem20;
                  _elem20 = iprot.ReadString();
                  DefaultCharacterIds.Add(_elem20);
                }
                // Closes the list before the field, matching the order in which ReadListBegin and
                // ReadFieldBegin were called.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              DefaultCurrencyId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              GameplayConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              CharacterConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              GearConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              CommandConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              AiConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              RewardConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              EncounterConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              RandomEncounterConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              EnvironmentConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              NotificationConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              UnlockConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.String) {
              UpgradeConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.String) {
              StoreConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.String) {
              NotifiersConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              UiConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.List) {
              {
                // Builds the quest id list the same way as field 2, replacing any earlier list.
                MainQuestIds = new List<string>();
                TList _list21 = iprot.ReadListBegin();
                for( int _i22 = 0; _i22 < _list21.Count; ++_i22)
                {
                  string _elem23;
                  _elem23 = iprot.ReadString();
                  MainQuestIds.Add(_elem23);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 20 must be an I32. Any other type is skipped, and the value and flag stay as
          // they were.
          case 20:
            if (field.Type == TType.I32) {
              NbSessionBeforeSecondDownload = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.String) {
              StoneCurrencyVisualId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.String) {
              DoubloonCurrencyVisualId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.String) {
              EnergyCurrencyVisualId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // There is no case 24 at this point; that case comes after 26. Each number still maps to
          // exactly one property.
          case 25:
            if (field.Type == TType.String) {
              AutomatonCustomCurrencyId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.List) {
              {
                // Builds the multiplayer currency id list the same way as fields 2 and 19.
                MultiplayerCurrencyIds = new List<string>();
                TList _list24 = iprot.ReadListBegin();
                for( int _i25 = 0; _i25 < _list24.Count; ++_i25)
                {
                  string _elem26;
                  _elem26 = iprot.ReadString();
                  MultiplayerCurrencyIds.Add(_elem26);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.String) {
              FacebookEventId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field numbers are skipped rather than rejected, so streams with extra fields
          // still read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs for every field, whether it was read or skipped, to keep the protocol's field
        // nesting balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the present fields in ascending field number, then the Stop marker. A field is present
    /// when its value is non-null, or always in the case of field 20. The __isset flags are not
    /// consulted, so a value set by direct construction is written even if its flag is false.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GameConfiguration");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused. Every block overwrites Name, Type and ID before
      // WriteFieldBegin, so no value carries over from the previous field.
      TField field = new TField();
      // Null skips the field entirely, so a reader sees it as absent and leaves its own flag
      // false.
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // An empty list is still non-null and is written as a zero-length list. Reading it back
      // gives an empty list, not null.
      if (DefaultCharacterIds != null) {
        field.Name = "defaultCharacterIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header declares String elements and the current Count. The list must not change
          // size during the loop, or the header would disagree with the elements written.
          oprot.WriteListBegin(new TList(TType.String, DefaultCharacterIds.Count));
          foreach (string _iter27 in DefaultCharacterIds)
          {
            oprot.WriteString(_iter27);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DefaultCurrencyId != null) {
        field.Name = "defaultCurrencyId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DefaultCurrencyId);
        oprot.WriteFieldEnd();
      }
      if (GameplayConfigurationId != null) {
        field.Name = "gameplayConfigurationId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GameplayConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (CharacterConfigurationId != null) {
        field.Name = "characterConfigurationId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (GearConfigurationId != null) {
        field.Name = "gearConfigurationId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GearConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (CommandConfigurationId != null) {
        field.Name = "commandConfigurationId";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CommandConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (AiConfigurationId != null) {
        field.Name = "aiConfigurationId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AiConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (RewardConfigurationId != null) {
        field.Name = "rewardConfigurationId";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (EncounterConfigurationId != null) {
        field.Name = "encounterConfigurationId";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EncounterConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (RandomEncounterConfigurationId != null) {
        field.Name = "randomEncounterConfigurationId";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RandomEncounterConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (EnvironmentConfigurationId != null) {
        field.Name = "environmentConfigurationId";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EnvironmentConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (NotificationConfigurationId != null) {
        field.Name = "notificationConfigurationId";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NotificationConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (UnlockConfigurationId != null) {
        field.Name = "unlockConfigurationId";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UnlockConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (UpgradeConfigurationId != null) {
        field.Name = "upgradeConfigurationId";
        field.Type = TType.String;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UpgradeConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (StoreConfigurationId != null) {
        field.Name = "storeConfigurationId";
        field.Type = TType.String;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StoreConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (NotifiersConfigurationId != null) {
        field.Name = "notifiersConfigurationId";
        field.Type = TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NotifiersConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (UiConfigurationId != null) {
        field.Name = "uiConfigurationId";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UiConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (MainQuestIds != null) {
        field.Name = "mainQuestIds";
        field.Type = TType.List;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, MainQuestIds.Count));
          foreach (string _iter28 in MainQuestIds)
          {
            oprot.WriteString(_iter28);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 20 has no presence check. For example, a fresh instance writes
      // nbSessionBeforeSecondDownload = 0, and reading that back raises the flag.
      field.Name = "nbSessionBeforeSecondDownload";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbSessionBeforeSecondDownload);
      oprot.WriteFieldEnd();
      if (StoneCurrencyVisualId != null) {
        field.Name = "stoneCurrencyVisualId";
        field.Type = TType.String;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StoneCurrencyVisualId);
        oprot.WriteFieldEnd();
      }
      if (DoubloonCurrencyVisualId != null) {
        field.Name = "doubloonCurrencyVisualId";
        field.Type = TType.String;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DoubloonCurrencyVisualId);
        oprot.WriteFieldEnd();
      }
      if (EnergyCurrencyVisualId != null) {
        field.Name = "energyCurrencyVisualId";
        field.Type = TType.String;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EnergyCurrencyVisualId);
        oprot.WriteFieldEnd();
      }
      // Placed here so the output stays in ascending number order: 23, then 24, then 25.
      if (FacebookEventId != null) {
        field.Name = "facebookEventId";
        field.Type = TType.String;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookEventId);
        oprot.WriteFieldEnd();
      }
      if (AutomatonCustomCurrencyId != null) {
        field.Name = "automatonCustomCurrencyId";
        field.Type = TType.String;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AutomatonCustomCurrencyId);
        oprot.WriteFieldEnd();
      }
      if (MultiplayerCurrencyIds != null) {
        field.Name = "multiplayerCurrencyIds";
        field.Type = TType.List;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, MultiplayerCurrencyIds.Count));
          foreach (string _iter29 in MultiplayerCurrencyIds)
          {
            oprot.WriteString(_iter29);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Writes the Stop marker that ends Read's loop on the receiving side. Without it, a reader
      // would keep trying to read field headers.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a summary of the fields that are both non-null and flagged, in field-number order
    /// except that FacebookEventId comes last. For example, with only Id = "x" and
    /// NbSessionBeforeSecondDownload = 3 set, the result is "GameConfiguration(Id: x,
    /// NbSessionBeforeSecondDownload: 3)".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GameConfiguration(");
      // Tracks whether anything has been appended yet, so that a comma separator goes before every
      // entry except the first.
      bool __first = true;
      // Needs both conditions. A value assigned directly to the backing field without a setter is
      // left out, and so is a null that was set through a setter.
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (DefaultCharacterIds != null && __isset.defaultCharacterIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultCharacterIds: ");
        __sb.Append(DefaultCharacterIds);
      }
      if (DefaultCurrencyId != null && __isset.defaultCurrencyId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultCurrencyId: ");
        __sb.Append(DefaultCurrencyId);
      }
      if (GameplayConfigurationId != null && __isset.gameplayConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameplayConfigurationId: ");
        __sb.Append(GameplayConfigurationId);
      }
      if (CharacterConfigurationId != null && __isset.characterConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterConfigurationId: ");
        __sb.Append(CharacterConfigurationId);
      }
      if (GearConfigurationId != null && __isset.gearConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearConfigurationId: ");
        __sb.Append(GearConfigurationId);
      }
      if (CommandConfigurationId != null && __isset.commandConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CommandConfigurationId: ");
        __sb.Append(CommandConfigurationId);
      }
      if (AiConfigurationId != null && __isset.aiConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AiConfigurationId: ");
        __sb.Append(AiConfigurationId);
      }
      if (RewardConfigurationId != null && __isset.rewardConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardConfigurationId: ");
        __sb.Append(RewardConfigurationId);
      }
      if (EncounterConfigurationId != null && __isset.encounterConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterConfigurationId: ");
        __sb.Append(EncounterConfigurationId);
      }
      if (RandomEncounterConfigurationId != null && __isset.randomEncounterConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncounterConfigurationId: ");
        __sb.Append(RandomEncounterConfigurationId);
      }
      if (EnvironmentConfigurationId != null && __isset.environmentConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnvironmentConfigurationId: ");
        __sb.Append(EnvironmentConfigurationId);
      }
      if (NotificationConfigurationId != null && __isset.notificationConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NotificationConfigurationId: ");
        __sb.Append(NotificationConfigurationId);
      }
      if (UnlockConfigurationId != null && __isset.unlockConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockConfigurationId: ");
        __sb.Append(UnlockConfigurationId);
      }
      if (UpgradeConfigurationId != null && __isset.upgradeConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeConfigurationId: ");
        __sb.Append(UpgradeConfigurationId);
      }
      if (StoreConfigurationId != null && __isset.storeConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StoreConfigurationId: ");
        __sb.Append(StoreConfigurationId);
      }
      if (NotifiersConfigurationId != null && __isset.notifiersConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NotifiersConfigurationId: ");
        __sb.Append(NotifiersConfigurationId);
      }
      if (UiConfigurationId != null && __isset.uiConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UiConfigurationId: ");
        __sb.Append(UiConfigurationId);
      }
      if (MainQuestIds != null && __isset.mainQuestIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MainQuestIds: ");
        __sb.Append(MainQuestIds);
      }
      // No null test is possible here, so the flag alone decides. A flagged value of 0 is printed.
      if (__isset.nbSessionBeforeSecondDownload) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbSessionBeforeSecondDownload: ");
        __sb.Append(NbSessionBeforeSecondDownload);
      }
      if (StoneCurrencyVisualId != null && __isset.stoneCurrencyVisualId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StoneCurrencyVisualId: ");
        __sb.Append(StoneCurrencyVisualId);
      }
      if (DoubloonCurrencyVisualId != null && __isset.doubloonCurrencyVisualId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DoubloonCurrencyVisualId: ");
        __sb.Append(DoubloonCurrencyVisualId);
      }
      if (EnergyCurrencyVisualId != null && __isset.energyCurrencyVisualId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnergyCurrencyVisualId: ");
        __sb.Append(EnergyCurrencyVisualId);
      }
      if (AutomatonCustomCurrencyId != null && __isset.automatonCustomCurrencyId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AutomatonCustomCurrencyId: ");
        __sb.Append(AutomatonCustomCurrencyId);
      }
      if (MultiplayerCurrencyIds != null && __isset.multiplayerCurrencyIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MultiplayerCurrencyIds: ");
        __sb.Append(MultiplayerCurrencyIds);
      }
      if (FacebookEventId != null && __isset.facebookEventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FacebookEventId: ");
        __sb.Append(FacebookEventId);
      }
      // With nothing flagged, the result is just "GameConfiguration()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
