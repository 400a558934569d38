/*
 * Holds a set of player counters, sound and peek toggles, and collections of purchase, tutorial,
 * crew, promotion and reward records, and converts them to and from the Thrift wire format. Every
 * property setter records in the nested Isset struct that its value was assigned, and Read fills
 * the object through those setters, so each field found in the stream is marked as set. Read walks
 * the stream one field at a time and dispatches on the numeric field ID, while Write emits each
 * field under that same ID. The two must keep identical ID and type pairs for a round trip to
 * work. ToString reports only assigned fields, and Default supplies a preset starting instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Read and Write meet the Thrift struct contract from TBase; the element types
  /// CharacterCrewPosition, IAPTracking and PromotionTracking are nested structs that are read and
  /// written through their own Read and Write calls.
  /// </summary>
  [System.Serializable]
	public class PlayerTrackingItem : ServiceRequestBase, TAbstractBase, TBase
	{
    /// <summary>
    /// Builds a fresh instance on every access, so a caller can change it without affecting later
    /// callers. It assigns through the property setters, so exactly these four isset flags become
    /// true; every other int stays 0, the other bools stay false, and every string and collection
    /// stays null, which Write then leaves out.
    /// </summary>
    public static PlayerTrackingItem Default
    {
        get
        {
            return new PlayerTrackingItem() {
                SessionCountSinceLastFacebookReminder = 1000,
                MusicActivated = true,
                SfxActivated = true,
                PeekActivated = true
            };
        }
    }
		/// <summary>
		/// Backing fields behind the properties below. Write reads them through the getters, so a
		/// value stored here directly is still serialized, but its isset flag stays false and
		/// ToString leaves it out.
		/// </summary>
		private int _NbFocusActions;
		private int _NbComboActions;
		private int _NbWeaponFusioned;
		private int _NbRandomEncounters;
		private int _TotalSoftCurrencyGained;
		private int _NbEncountersCompleted;
		private string _LastMainEncounterId;
		private int _TotalHardCurrencyPurchased;
		private int _TotalSoftCurrencyPurchased;
		private int _NbGachaLoot;
		private int _NbGachaLootSinceLastCharacter;
		private bool _SfxActivated;
		private bool _MusicActivated;
		private int _RateMeNotificationIndex;
		private int _SessionCountSinceLastFacebookReminder;
		private int _NbGachaEpicItemLoot;
		private int _NbGachaCommonItemLoot;
		private int _NbGachaLegendaryLoot;
		private List<string> _IapPurchasedAtLeastOnce;
		private string _LastLootTime;
		private List<string> _TrackedTutorialSteps;
		private Dictionary<string, int> _PurchaseCountPerLootPack;
		private List<CharacterCrewPosition> _CrewPositions;
		private List<CharacterCrewPosition> _SideQuestCrewPositions;
		private int _SessionCount;
		private List<IAPTracking> _PurchasedIAPs;
		private Dictionary<string, string> _LastEncountersCompleted;
		private List<PromotionTracking> _TrackedPromotions;
		private bool _PeekActivated;
		private List<int> _JoinedMultiplayerEventIds;
		private Dictionary<string, int> _NbRankIncreaseReward;
		private Dictionary<string, int> _NbEncounterCompletionReward;

		/// <summary>
		/// Records which properties have been assigned through their setters. In this class only
		/// ToString reads these flags; Write ignores them and decides by null checks alone. A fresh
		/// instance starts with every flag false because the struct is zero-initialised.
		/// </summary>
		public global::Lorrorio.SabersEdge.Data.PlayerTrackingItem.Isset __isset;
		/// <summary>
		/// One flag per property, with the same name; adding a property needs a matching flag here
		/// plus entries in the setter, Read, Write and ToString.
		/// </summary>
		[Serializable]
		public struct Isset {
			public bool NbFocusActions;
			public bool NbComboActions;
			public bool NbWeaponFusioned;
			public bool NbRandomEncounters;
			public bool TotalSoftCurrencyGained;
			public bool NbEncountersCompleted;
			public bool LastMainEncounterId;
			public bool TotalHardCurrencyPurchased;
			public bool TotalSoftCurrencyPurchased;
			public bool NbGachaLoot;
			public bool NbGachaLootSinceLastCharacter;
			public bool SfxActivated;
			public bool MusicActivated;
			public bool RateMeNotificationIndex;
			public bool SessionCountSinceLastFacebookReminder;
			public bool NbGachaEpicItemLoot;
			public bool NbGachaCommonItemLoot;
			public bool NbGachaLegendaryLoot;
			public bool IapPurchasedAtLeastOnce;
			public bool LastLootTime;
			public bool TrackedTutorialSteps;
			public bool PurchaseCountPerLootPack;
			public bool CrewPositions;
			public bool SideQuestCrewPositions;
			public bool SessionCount;
			public bool PurchasedIAPs;
			public bool LastEncountersCompleted;
			public bool TrackedPromotions;
			public bool PeekActivated;
			public bool JoinedMultiplayerEventIds;
			public bool NbRankIncreaseReward;
			public bool NbEncounterCompletionReward;
		}

		/// <summary>
		/// Leaves every backing field at its default: ints 0, bools false, strings and collections
		/// null, and no isset flag set. Use Default when the four preset values are wanted.
		/// </summary>
		public PlayerTrackingItem() {
		}

  /// <summary>
  /// Answers true for every instance, whatever its contents.
  /// </summary>
  public override bool UsesCompression ()
  {
    return true;
  }

		/// <summary>
		/// Each property follows this shape: the getter returns the backing field, and the setter
		/// marks the isset flag before storing the value. The flag is set even when the value
		/// equals the default, so assigning 0 still makes ToString print the field, and nothing in
		/// this class ever clears a flag once it is set.
		/// </summary>
		public int NbFocusActions
		{
			get
			{
				return _NbFocusActions;
			}
			set
			{
				__isset.NbFocusActions = true;
				this._NbFocusActions = value;
			}
		}

		public int NbComboActions
		{
			get
			{
				return _NbComboActions;
			}
			set
			{
				__isset.NbComboActions = true;
				this._NbComboActions = value;
			}
		}

		public int NbWeaponFusioned
		{
			get
			{
				return _NbWeaponFusioned;
			}
			set
			{
				__isset.NbWeaponFusioned = true;
				this._NbWeaponFusioned = value;
			}
		}

		public int NbRandomEncounters
		{
			get
			{
				return _NbRandomEncounters;
			}
			set
			{
				__isset.NbRandomEncounters = true;
				this._NbRandomEncounters = value;
			}
		}

		public int TotalSoftCurrencyGained
		{
			get
			{
				return _TotalSoftCurrencyGained;
			}
			set
			{
				__isset.TotalSoftCurrencyGained = true;
				this._TotalSoftCurrencyGained = value;
			}
		}

		public int NbEncountersCompleted
		{
			get
			{
				return _NbEncountersCompleted;
			}
			set
			{
				__isset.NbEncountersCompleted = true;
				this._NbEncountersCompleted = value;
			}
		}

		public string LastMainEncounterId
		{
			get
			{
				return _LastMainEncounterId;
			}
			set
			{
				__isset.LastMainEncounterId = true;
				this._LastMainEncounterId = value;
			}
		}

		public int TotalHardCurrencyPurchased
		{
			get
			{
				return _TotalHardCurrencyPurchased;
			}
			set
			{
				__isset.TotalHardCurrencyPurchased = true;
				this._TotalHardCurrencyPurchased = value;
			}
		}

		public int TotalSoftCurrencyPurchased
		{
			get
			{
				return _TotalSoftCurrencyPurchased;
			}
			set
			{
				__isset.TotalSoftCurrencyPurchased = true;
				this._TotalSoftCurrencyPurchased = value;
			}
		}

		public int NbGachaLoot
		{
			get
			{
				return _NbGachaLoot;
			}
			set
			{
				__isset.NbGachaLoot = true;
				this._NbGachaLoot = value;
			}
		}

		public int NbGachaLootSinceLastCharacter
		{
			get
			{
				return _NbGachaLootSinceLastCharacter;
			}
			set
			{
				__isset.NbGachaLootSinceLastCharacter = true;
				this._NbGachaLootSinceLastCharacter = value;
			}
		}

		/// <summary>
		/// Bool toggles such as this one are always written by Write, so false is sent explicitly
		/// rather than left out.
		/// </summary>
		public bool SfxActivated
		{
			get
			{
				return _SfxActivated;
			}
			set
			{
				__isset.SfxActivated = true;
				this._SfxActivated = value;
			}
		}

		public bool MusicActivated
		{
			get
			{
				return _MusicActivated;
			}
			set
			{
				__isset.MusicActivated = true;
				this._MusicActivated = value;
			}
		}

		public int RateMeNotificationIndex
		{
			get
			{
				return _RateMeNotificationIndex;
			}
			set
			{
				__isset.RateMeNotificationIndex = true;
				this._RateMeNotificationIndex = value;
			}
		}

		/// <summary>
		/// Default starts this at 1000, while the parameterless constructor leaves it at 0.
		/// </summary>
		public int SessionCountSinceLastFacebookReminder
		{
			get
			{
				return _SessionCountSinceLastFacebookReminder;
			}
			set
			{
				__isset.SessionCountSinceLastFacebookReminder = true;
				this._SessionCountSinceLastFacebookReminder = value;
			}
		}

		public int NbGachaEpicItemLoot
		{
			get
			{
				return _NbGachaEpicItemLoot;
			}
			set
			{
				__isset.NbGachaEpicItemLoot = true;
				this._NbGachaEpicItemLoot = value;
			}
		}

		public int NbGachaCommonItemLoot
		{
			get
			{
				return _NbGachaCommonItemLoot;
			}
			set
			{
				__isset.NbGachaCommonItemLoot = true;
				this._NbGachaCommonItemLoot = value;
			}
		}

		public int NbGachaLegendaryLoot
		{
			get
			{
				return _NbGachaLegendaryLoot;
			}
			set
			{
				__isset.NbGachaLegendaryLoot = true;
				this._NbGachaLegendaryLoot = value;
			}
		}

		/// <summary>
		/// Collection setters store the given reference without copying it, so later changes to the
		/// caller's list show up in Write. Assigning null still marks the flag, yet Write and
		/// ToString both skip the field because they check for null.
		/// </summary>
		public List<string> IapPurchasedAtLeastOnce
		{
			get
			{
				return _IapPurchasedAtLeastOnce;
			}
			set
			{
				__isset.IapPurchasedAtLeastOnce = true;
				this._IapPurchasedAtLeastOnce = value;
			}
		}

		/// <summary>
		/// Kept as a raw string; nothing in this class parses or checks its format.
		/// </summary>
		public string LastLootTime
		{
			get
			{
				return _LastLootTime;
			}
			set
			{
				__isset.LastLootTime = true;
				this._LastLootTime = value;
			}
		}

		public List<string> TrackedTutorialSteps
		{
			get
			{
				return _TrackedTutorialSteps;
			}
			set
			{
				__isset.TrackedTutorialSteps = true;
				this._TrackedTutorialSteps = value;
			}
		}

		public Dictionary<string, int> PurchaseCountPerLootPack
		{
			get
			{
				return _PurchaseCountPerLootPack;
			}
			set
			{
				__isset.PurchaseCountPerLootPack = true;
				this._PurchaseCountPerLootPack = value;
			}
		}

		public List<CharacterCrewPosition> CrewPositions
		{
			get
			{
				return _CrewPositions;
			}
			set
			{
				__isset.CrewPositions = true;
				this._CrewPositions = value;
			}
		}

		public List<CharacterCrewPosition> SideQuestCrewPositions
		{
			get
			{
				return _SideQuestCrewPositions;
			}
			set
			{
				__isset.SideQuestCrewPositions = true;
				this._SideQuestCrewPositions = value;
			}
		}

		public int SessionCount
		{
			get
			{
				return _SessionCount;
			}
			set
			{
				__isset.SessionCount = true;
				this._SessionCount = value;
			}
		}

		public List<IAPTracking> PurchasedIAPs
		{
			get
			{
				return _PurchasedIAPs;
			}
			set
			{
				__isset.PurchasedIAPs = true;
				this._PurchasedIAPs = value;
			}
		}

		public Dictionary<string, string> LastEncountersCompleted
		{
			get
			{
				return _LastEncountersCompleted;
			}
			set
			{
				__isset.LastEncountersCompleted = true;
				this._LastEncountersCompleted = value;
			}
		}

		public List<PromotionTracking> TrackedPromotions
		{
			get
			{
				return _TrackedPromotions;
			}
			set
			{
				__isset.TrackedPromotions = true;
				this._TrackedPromotions = value;
			}
		}

		/// <summary>
		/// Default sets this to true; the parameterless constructor leaves it false.
		/// </summary>
		public bool PeekActivated
		{
			get
			{
				return _PeekActivated;
			}
			set
			{
				__isset.PeekActivated = true;
				this._PeekActivated = value;
			}
		}

		/// <summary>
		/// Holds plain ints, so Write sends it as an I32 list rather than as a list of structs.
		/// </summary>
		public List<int> JoinedMultiplayerEventIds
		{
			get
			{
				return _JoinedMultiplayerEventIds;
			}
			set
			{
				__isset.JoinedMultiplayerEventIds = true;
				this._JoinedMultiplayerEventIds = value;
			}
		}

		public Dictionary<string, int> NbRankIncreaseReward
		{
			get
			{
				return _NbRankIncreaseReward;
			}
			set
			{
				__isset.NbRankIncreaseReward = true;
				this._NbRankIncreaseReward = value;
			}
		}

		public Dictionary<string, int> NbEncounterCompletionReward
		{
			get
			{
				return _NbEncounterCompletionReward;
			}
			set
			{
				__isset.NbEncounterCompletionReward = true;
				this._NbEncounterCompletionReward = value;
			}
		}

		/// <summary>
		/// Fills this instance from the protocol by reading fields until the Stop marker. Fields
		/// absent from the stream keep whatever value the instance already had, so reading into a
		/// reused instance can mix old and new data. Collections that do arrive replace the
		/// existing ones rather than being merged into them.
		/// </summary>
		public void Read (TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			// Fields may arrive in any order or be left out, so the loop reads one field header at
			// a time instead of expecting a fixed layout.
			while (true)
			{
				field = iprot.ReadFieldBegin();
				// A Stop type ends the struct; without this break the loop would keep reading past
				// the struct's last field.
				if (field.Type == TType.Stop) { 
					break;
				}
				// Dispatch is by field ID, not by name, and these IDs must match the ones Write
				// uses. They are sparse, with gaps such as 4, 6 and 8, and any ID without a case
				// falls through to the default branch.
				switch (field.ID)
				{
					case 1:
						// Each case also checks the wire type. A field with the expected ID but a
						// different type is skipped, and the property keeps its previous value and
						// isset flag.
						if (field.Type == TType.I32) {
							NbFocusActions = iprot.ReadI32();
						} else { 
							// Skip consumes the whole value of the given type, including nested
							// containers, so the stream stays aligned for the next field header.
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32) {
							NbComboActions = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32) {
							NbWeaponFusioned = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32) {
							NbRandomEncounters = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32) {
							TotalSoftCurrencyGained = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.I32) {
							NbEncountersCompleted = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.String) {
							LastMainEncounterId = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == TType.I32) {
							TotalHardCurrencyPurchased = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 16:
						if (field.Type == TType.I32) {
							TotalSoftCurrencyPurchased = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 18:
						if (field.Type == TType.I32) {
							NbGachaLoot = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 19:
						if (field.Type == TType.I32) {
							NbGachaLootSinceLastCharacter = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 21:
						if (field.Type == TType.Bool) {
							SfxActivated = iprot.ReadBool();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 22:
						if (field.Type == TType.Bool) {
							MusicActivated = iprot.ReadBool();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 23:
						if (field.Type == TType.I32) {
							RateMeNotificationIndex = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 24:
						if (field.Type == TType.I32) {
							SessionCountSinceLastFacebookReminder = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 26:
						if (field.Type == TType.I32) {
							NbGachaEpicItemLoot = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 27:
						if (field.Type == TType.I32) {
							NbGachaCommonItemLoot = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 28:
						if (field.Type == TType.I32) {
							NbGachaLegendaryLoot = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// A list field starts with a header giving the element type and count, and the
					// loop reads exactly that many elements. A count of 0 gives an empty list,
					// which differs from the null that remains when the field is absent.
					case 29:
						if (field.Type == TType.List) {
							{
								// Assigning a new list through the setter marks the flag and drops
								// any list already held; elements are then added to the new list.
								IapPurchasedAtLeastOnce = new List<string>();
								TList _list70 = iprot.ReadListBegin();
								for( int _i71 = 0; _i71 < _list70.Count; ++_i71)
								{
									string _elem72;
									_elem72 = iprot.ReadString();
									IapPurchasedAtLeastOnce.Add(_elem72);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 30:
						if (field.Type == TType.String) {
							LastLootTime = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 32:
						if (field.Type == TType.List) {
							{
								TrackedTutorialSteps = new List<string>();
								TList _list73 = iprot.ReadListBegin();
								for( int _i74 = 0; _i74 < _list73.Count; ++_i74)
								{
									string _elem75;
									_elem75 = iprot.ReadString();
									TrackedTutorialSteps.Add(_elem75);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 33:
						if (field.Type == TType.Map) {
							{
								PurchaseCountPerLootPack = new Dictionary<string, int>();
								// A map field reads a header with key type, value type and count,
								// then that many key and value pairs in turn.
								TMap _map76 = iprot.ReadMapBegin();
								for( int _i77 = 0; _i77 < _map76.Count; ++_i77)
								{
									string _key78;
									int _val79;
									_key78 = iprot.ReadString();
									_val79 = iprot.ReadI32();
									// The indexer overwrites on a repeated key. If a key appears
									// twice, the later value wins and the dictionary ends up with
									// fewer entries than the header count.
									PurchaseCountPerLootPack[_key78] = _val79;
								}
								iprot.ReadMapEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 34:
						if (field.Type == TType.List) {
							{
								CrewPositions = new List<CharacterCrewPosition>();
								TList _list80 = iprot.ReadListBegin();
								for( int _i81 = 0; _i81 < _list80.Count; ++_i81)
								{
									CharacterCrewPosition _elem82;
									// Each element is a fresh nested struct that reads its own
									// fields up to its own Stop marker, which leaves the stream at
									// the start of the next element.
									_elem82 = new CharacterCrewPosition();
									_elem82.Read(iprot);
									CrewPositions.Add(_elem82);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 35:
						if (field.Type == TType.List) {
							{
								SideQuestCrewPositions = new List<CharacterCrewPosition>();
								TList _list83 = iprot.ReadListBegin();
								for( int _i84 = 0; _i84 < _list83.Count; ++_i84)
								{
									CharacterCrewPosition _elem85;
									_elem85 = new CharacterCrewPosition();
									_elem85.Read(iprot);
									SideQuestCrewPositions.Add(_elem85);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 36:
						if (field.Type == TType.I32) {
							SessionCount = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 37:
						if (field.Type == TType.List) {
							{
								PurchasedIAPs = new List<IAPTracking>();
								TList _list86 = iprot.ReadListBegin();
								for( int _i87 = 0; _i87 < _list86.Count; ++_i87)
								{
									IAPTracking _elem88;
									_elem88 = new IAPTracking();
									_elem88.Read(iprot);
									PurchasedIAPs.Add(_elem88);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 38:
						if (field.Type == TType.Map) {
							{
								LastEncountersCompleted = new Dictionary<string, string>();
								TMap _map89 = iprot.ReadMapBegin();
								for( int _i90 = 0; _i90 < _map89.Count; ++_i90)
								{
									string _key91;
									string _val92;
									_key91 = iprot.ReadString();
									_val92 = iprot.ReadString();
									LastEncountersCompleted[_key91] = _val92;
								}
								iprot.ReadMapEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 39:
						if (field.Type == TType.List) {
							{
								TrackedPromotions = new List<PromotionTracking>();
								TList _list93 = iprot.ReadListBegin();
								for( int _i94 = 0; _i94 < _list93.Count; ++_i94)
								{
									PromotionTracking _elem95;
									_elem95 = new PromotionTracking();
									_elem95.Read(iprot);
									TrackedPromotions.Add(_elem95);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 40:
						if (field.Type == TType.Bool) {
							PeekActivated = iprot.ReadBool();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 41:
						if (field.Type == TType.List) {
							{
								JoinedMultiplayerEventIds = new List<int>();
								TList _list96 = iprot.ReadListBegin();
								for( int _i97 = 0; _i97 < _list96.Count; ++_i97)
								{
									int _elem98;
									_elem98 = iprot.ReadI32();
									JoinedMultiplayerEventIds.Add(_elem98);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 42:
						if (field.Type == TType.Map) {
							{
								NbRankIncreaseReward = new Dictionary<string, int>();
								TMap _map99 = iprot.ReadMapBegin();
								for( int _i100 = 0; _i100 < _map99.Count; ++_i100)
								{
									string _key101;
									int _val102;
									_key101 = iprot.ReadString();
									_val102 = iprot.ReadI32();
									NbRankIncreaseReward[_key101] = _val102;
								}
								iprot.ReadMapEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 43:
						if (field.Type == TType.Map) {
							{
								NbEncounterCompletionReward = new Dictionary<string, int>();
								TMap _map103 = iprot.ReadMapBegin();
								for( int _i104 = 0; _i104 < _map103.Count; ++_i104)
								{
									string _key105;
									int _val106;
									_key105 = iprot.ReadString();
									_val106 = iprot.ReadI32();
									NbEncounterCompletionReward[_key105] = _val106;
								}
								iprot.ReadMapEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// IDs with no case here are consumed and discarded, so they do not stop the
					// rest of the struct from being read.
					default: 
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// Each field is closed before the next header is read, whichever branch ran.
				iprot.ReadFieldEnd();
			}
			// Pairs with ReadStructBegin and is reached only after the Stop marker.
			iprot.ReadStructEnd();
		}

		/// <summary>
		/// Writes the struct as a series of headed fields, using the same IDs and types that Read
		/// expects, and ends with a Stop marker. Int and bool fields are written on every call,
		/// whatever their isset flag; strings and collections are written only when non-null.
		/// Reading the output back therefore marks every int and bool flag as set, even if the
		/// source instance never assigned them.
		/// </summary>
		public void Write(TProtocol oprot) {
			// The struct name is passed to the protocol. Field names are also set below, but Read
			// matches on IDs only.
			TStruct struc = new TStruct("PlayerTrackingItem");
			oprot.WriteStructBegin(struc);
			// One TField is reused for every field. Name, Type and ID are all overwritten before
			// each WriteFieldBegin, so no value carries over from the previous field.
			TField field = new TField();
			field.Name = "NbFocusActions";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NbFocusActions);
			oprot.WriteFieldEnd();
			field.Name = "NbComboActions";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NbComboActions);
			oprot.WriteFieldEnd();
			field.Name = "NbWeaponFusioned";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NbWeaponFusioned);
			oprot.WriteFieldEnd();
			field.Name = "NbRandomEncounters";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NbRandomEncounters);
			oprot.WriteFieldEnd();
			field.Name = "TotalSoftCurrencyGained";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(TotalSoftCurrencyGained);
			oprot.WriteFieldEnd();
			field.Name = "NbEncountersCompleted";
			field.Type = TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NbEncountersCompleted);
			oprot.WriteFieldEnd();
			// Reference-typed fields are left out when null. A reader then keeps its own value
			// unchanged, which for a fresh instance means null.
			if (LastMainEncounterId != null) {
				field.Name = "LastMainEncounterId";
				field.Type = TType.String;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(LastMainEncounterId);
				oprot.WriteFieldEnd();
			}
			field.Name = "TotalHardCurrencyPurchased";
			field.Type = TType.I32;
			field.ID = 15;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(TotalHardCurrencyPurchased);
			oprot.WriteFieldEnd();
			field.Name = "TotalSoftCurrencyPurchased";
			field.Type = TType.I32;
			field.ID = 16;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(TotalSoftCurrencyPurchased);
			oprot.WriteFieldEnd();
			field.Name = "NbGachaLoot";
			field.Type = TType.I32;
			field.ID = 18;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NbGachaLoot);
			oprot.WriteFieldEnd();
			field.Name = "NbGachaLootSinceLastCharacter";
			field.Type = TType.I32;
			field.ID = 19;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NbGachaLootSinceLastCharacter);
			oprot.WriteFieldEnd();
			field.Name = "SfxActivated";
			field.Type = TType.Bool;
			field.ID = 21;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(SfxActivated);
			oprot.WriteFieldEnd();
			field.Name = "MusicActivated";
			field.Type = TType.Bool;
			field.ID = 22;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(MusicActivated);
			oprot.WriteFieldEnd();
			field.Name = "RateMeNotificationIndex";
			field.Type = TType.I32;
			field.ID = 23;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(RateMeNotificationIndex);
			oprot.WriteFieldEnd();
			field.Name = "SessionCountSinceLastFacebookReminder";
			field.Type = TType.I32;
			field.ID = 24;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(SessionCountSinceLastFacebookReminder);
			oprot.WriteFieldEnd();
			field.Name = "NbGachaEpicItemLoot";
			field.Type = TType.I32;
			field.ID = 26;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NbGachaEpicItemLoot);
			oprot.WriteFieldEnd();
			field.Name = "NbGachaCommonItemLoot";
			field.Type = TType.I32;
			field.ID = 27;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NbGachaCommonItemLoot);
			oprot.WriteFieldEnd();
			field.Name = "NbGachaLegendaryLoot";
			field.Type = TType.I32;
			field.ID = 28;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NbGachaLegendaryLoot);
			oprot.WriteFieldEnd();
			if (IapPurchasedAtLeastOnce != null) {
				field.Name = "IapPurchasedAtLeastOnce";
				field.Type = TType.List;
				field.ID = 29;
				oprot.WriteFieldBegin(field);
				{
					// The list header records the element type and the current Count, and the loop
					// must write exactly that many elements. The list must not change while it is
					// being written, because foreach throws if the list is modified during
					// enumeration.
					oprot.WriteListBegin(new TList(TType.String, IapPurchasedAtLeastOnce.Count));
					foreach (string _iter107 in IapPurchasedAtLeastOnce)
					{
						oprot.WriteString(_iter107);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (LastLootTime != null) {
				field.Name = "LastLootTime";
				field.Type = TType.String;
				field.ID = 30;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(LastLootTime);
				oprot.WriteFieldEnd();
			}
			if (TrackedTutorialSteps != null) {
				field.Name = "TrackedTutorialSteps";
				field.Type = TType.List;
				field.ID = 32;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, TrackedTutorialSteps.Count));
					foreach (string _iter108 in TrackedTutorialSteps)
					{
						oprot.WriteString(_iter108);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (PurchaseCountPerLootPack != null) {
				field.Name = "PurchaseCountPerLootPack";
				field.Type = TType.Map;
				field.ID = 33;
				oprot.WriteFieldBegin(field);
				{
					// The map header names String keys and I32 values, which are the types Read
					// checks for ID 33 when it rebuilds the dictionary.
					oprot.WriteMapBegin(new TMap(TType.String, TType.I32, PurchaseCountPerLootPack.Count));
					// Keys are written in the dictionary's enumeration order, and each key is
					// followed by its value looked up by that key.
					foreach (string _iter109 in PurchaseCountPerLootPack.Keys)
					{
						oprot.WriteString(_iter109);
						oprot.WriteI32(PurchaseCountPerLootPack[_iter109]);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (CrewPositions != null) {
				field.Name = "CrewPositions";
				field.Type = TType.List;
				field.ID = 34;
				oprot.WriteFieldBegin(field);
				{
					// Elements are declared as Struct, and each one writes itself with its own
					// Write, which ends with its own Stop marker.
					oprot.WriteListBegin(new TList(TType.Struct, CrewPositions.Count));
					foreach (CharacterCrewPosition _iter110 in CrewPositions)
					{
						_iter110.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (SideQuestCrewPositions != null) {
				field.Name = "SideQuestCrewPositions";
				field.Type = TType.List;
				field.ID = 35;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, SideQuestCrewPositions.Count));
					foreach (CharacterCrewPosition _iter111 in SideQuestCrewPositions)
					{
						_iter111.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// Written with no null check because an int has no null state; a count that was never
			// assigned goes out as 0.
			field.Name = "SessionCount";
			field.Type = TType.I32;
			field.ID = 36;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(SessionCount);
			oprot.WriteFieldEnd();
			if (PurchasedIAPs != null) {
				field.Name = "PurchasedIAPs";
				field.Type = TType.List;
				field.ID = 37;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, PurchasedIAPs.Count));
					foreach (IAPTracking _iter112 in PurchasedIAPs)
					{
						_iter112.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (LastEncountersCompleted != null) {
				field.Name = "LastEncountersCompleted";
				field.Type = TType.Map;
				field.ID = 38;
				oprot.WriteFieldBegin(field);
				{
					// Both keys and values are strings here, matching the String, String map that
					// Read rebuilds for ID 38.
					oprot.WriteMapBegin(new TMap(TType.String, TType.String, LastEncountersCompleted.Count));
					foreach (string _iter113 in LastEncountersCompleted.Keys)
					{
						oprot.WriteString(_iter113);
						oprot.WriteString(LastEncountersCompleted[_iter113]);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (TrackedPromotions != null) {
				field.Name = "TrackedPromotions";
				field.Type = TType.List;
				field.ID = 39;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, TrackedPromotions.Count));
					foreach (PromotionTracking _iter114 in TrackedPromotions)
					{
						_iter114.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			field.Name = "PeekActivated";
			field.Type = TType.Bool;
			field.ID = 40;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(PeekActivated);
			oprot.WriteFieldEnd();
			if (JoinedMultiplayerEventIds != null) {
				field.Name = "JoinedMultiplayerEventIds";
				field.Type = TType.List;
				field.ID = 41;
				oprot.WriteFieldBegin(field);
				{
					// Unlike the other lists, the elements are I32 values, matching the I32 list
					// that Read builds for ID 41.
					oprot.WriteListBegin(new TList(TType.I32, JoinedMultiplayerEventIds.Count));
					foreach (int _iter115 in JoinedMultiplayerEventIds)
					{
						oprot.WriteI32(_iter115);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (NbRankIncreaseReward != null) {
				field.Name = "NbRankIncreaseReward";
				field.Type = TType.Map;
				field.ID = 42;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteMapBegin(new TMap(TType.String, TType.I32, NbRankIncreaseReward.Count));
					foreach (string _iter116 in NbRankIncreaseReward.Keys)
					{
						oprot.WriteString(_iter116);
						oprot.WriteI32(NbRankIncreaseReward[_iter116]);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (NbEncounterCompletionReward != null) {
				field.Name = "NbEncounterCompletionReward";
				field.Type = TType.Map;
				field.ID = 43;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteMapBegin(new TMap(TType.String, TType.I32, NbEncounterCompletionReward.Count));
					foreach (string _iter117 in NbEncounterCompletionReward.Keys)
					{
						oprot.WriteString(_iter117);
						oprot.WriteI32(NbEncounterCompletionReward[_iter117]);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			// The Stop marker is what ends Read's loop on the receiving side; without it the
			// reader would treat whatever follows as more field headers.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Builds a one-line description such as PlayerTrackingItem(NbComboActions: 3,
		/// SfxActivated: True), listing only properties whose isset flag is true, in declaration
		/// order, which matches field ID order. An instance with no assigned properties prints
		/// PlayerTrackingItem().
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("PlayerTrackingItem(");
			// Tracks whether a separator is needed. The first printed field gets no leading comma,
			// and every later field is preceded by ", ".
			bool __first = true;
			if (__isset.NbFocusActions) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbFocusActions: ");
				__sb.Append(NbFocusActions);
			}
			if (__isset.NbComboActions) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbComboActions: ");
				__sb.Append(NbComboActions);
			}
			if (__isset.NbWeaponFusioned) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbWeaponFusioned: ");
				__sb.Append(NbWeaponFusioned);
			}
			if (__isset.NbRandomEncounters) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbRandomEncounters: ");
				__sb.Append(NbRandomEncounters);
			}
			if (__isset.TotalSoftCurrencyGained) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("TotalSoftCurrencyGained: ");
				__sb.Append(TotalSoftCurrencyGained);
			}
			if (__isset.NbEncountersCompleted) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbEncountersCompleted: ");
				__sb.Append(NbEncountersCompleted);
			}
			// Strings and collections need both a set flag and a non-null value, so a property
			// assigned null is left out rather than printed as empty.
			if (LastMainEncounterId != null && __isset.LastMainEncounterId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("LastMainEncounterId: ");
				__sb.Append(LastMainEncounterId);
			}
			if (__isset.TotalHardCurrencyPurchased) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("TotalHardCurrencyPurchased: ");
				__sb.Append(TotalHardCurrencyPurchased);
			}
			if (__isset.TotalSoftCurrencyPurchased) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("TotalSoftCurrencyPurchased: ");
				__sb.Append(TotalSoftCurrencyPurchased);
			}
			if (__isset.NbGachaLoot) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbGachaLoot: ");
				__sb.Append(NbGachaLoot);
			}
			if (__isset.NbGachaLootSinceLastCharacter) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbGachaLootSinceLastCharacter: ");
				__sb.Append(NbGachaLootSinceLastCharacter);
			}
			if (__isset.SfxActivated) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SfxActivated: ");
				__sb.Append(SfxActivated);
			}
			if (__isset.MusicActivated) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("MusicActivated: ");
				__sb.Append(MusicActivated);
			}
			if (__isset.RateMeNotificationIndex) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("RateMeNotificationIndex: ");
				__sb.Append(RateMeNotificationIndex);
			}
			if (__isset.SessionCountSinceLastFacebookReminder) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SessionCountSinceLastFacebookReminder: ");
				__sb.Append(SessionCountSinceLastFacebookReminder);
			}
			if (__isset.NbGachaEpicItemLoot) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbGachaEpicItemLoot: ");
				__sb.Append(NbGachaEpicItemLoot);
			}
			if (__isset.NbGachaCommonItemLoot) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbGachaCommonItemLoot: ");
				__sb.Append(NbGachaCommonItemLoot);
			}
			if (__isset.NbGachaLegendaryLoot) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbGachaLegendaryLoot: ");
				__sb.Append(NbGachaLegendaryLoot);
			}
			// StringBuilder.Append(object) calls the collection's own ToString, which for List and
			// Dictionary returns the type name. These entries therefore show the collection type,
			// not its elements.
			if (IapPurchasedAtLeastOnce != null && __isset.IapPurchasedAtLeastOnce) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("IapPurchasedAtLeastOnce: ");
				__sb.Append(IapPurchasedAtLeastOnce);
			}
			if (LastLootTime != null && __isset.LastLootTime) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("LastLootTime: ");
				__sb.Append(LastLootTime);
			}
			if (TrackedTutorialSteps != null && __isset.TrackedTutorialSteps) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("TrackedTutorialSteps: ");
				__sb.Append(TrackedTutorialSteps);
			}
			if (PurchaseCountPerLootPack != null && __isset.PurchaseCountPerLootPack) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("PurchaseCountPerLootPack: ");
				__sb.Append(PurchaseCountPerLootPack);
			}
			if (CrewPositions != null && __isset.CrewPositions) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CrewPositions: ");
				__sb.Append(CrewPositions);
			}
			if (SideQuestCrewPositions != null && __isset.SideQuestCrewPositions) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SideQuestCrewPositions: ");
				__sb.Append(SideQuestCrewPositions);
			}
			// SessionCount appears after the crew collections because entries follow field ID
			// order, and its ID, 36, comes after 35.
			if (__isset.SessionCount) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SessionCount: ");
				__sb.Append(SessionCount);
			}
			if (PurchasedIAPs != null && __isset.PurchasedIAPs) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("PurchasedIAPs: ");
				__sb.Append(PurchasedIAPs);
			}
			if (LastEncountersCompleted != null && __isset.LastEncountersCompleted) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("LastEncountersCompleted: ");
				__sb.Append(LastEncountersCompleted);
			}
			if (TrackedPromotions != null && __isset.TrackedPromotions) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("TrackedPromotions: ");
				__sb.Append(TrackedPromotions);
			}
			if (__isset.PeekActivated) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("PeekActivated: ");
				__sb.Append(PeekActivated);
			}
			if (JoinedMultiplayerEventIds != null && __isset.JoinedMultiplayerEventIds) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("JoinedMultiplayerEventIds: ");
				__sb.Append(JoinedMultiplayerEventIds);
			}
			if (NbRankIncreaseReward != null && __isset.NbRankIncreaseReward) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbRankIncreaseReward: ");
				__sb.Append(NbRankIncreaseReward);
			}
			if (NbEncounterCompletionReward != null && __isset.NbEncounterCompletionReward) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NbEncounterCompletionReward: ");
				__sb.Append(NbEncounterCompletionReward);
			}
			// The closing parenthesis is added even when no field was printed.
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
