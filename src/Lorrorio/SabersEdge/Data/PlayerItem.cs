/*
 * Holds a player's saved state as a Thrift struct and turns it into a live Player object. Read and
 * Write move fields 1 and 4 through 16 to and from a Thrift protocol, and each property setter for
 * those fields raises a flag in the public Isset struct, which ToString checks. LoadPlayer builds
 * a fresh Player, with its inventory, crew, tracking and progression, from these values, while
 * UpdatePlayer merges them into an existing Player. The character, gear and XP pack lists are used
 * only by those two methods; Read and Write never touch them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Thrift struct named PlayerItem on the wire; field IDs 2 and 3 have no case in Read, so any
  /// such field in a stream lands in the default branch and is skipped.
  /// </summary>
  [Serializable]
  public class PlayerItem : TAbstractBase, TBase
  {
    /// <summary>
    /// These three lists have no Isset flag and are not part of Read or Write, so they keep
    /// whatever value is assigned through their properties.
    /// </summary>
    private List<CharacterItem> _characters;
    private List<GearItem> _gears;
    private List<XpPackItem> _xpPacks;
    private Currency _inGameCurrency;
    private PlayerTrackingItem _trackingItem;
    private PlayerProgressionItem _progressionItem;
    private string _saveVersion;
    private int _dailyRewardIndex;
    private double _dailyRewardLastClaimed;
    private double _energyLastUpdated;
    private string _timeZone;
    private string _swrveUserId;
    private string _platform;
    private List<FreeLootProgress> _freeLootProgress;
    /// <summary>
    /// Keyed by string; Read fills these maps with the indexer, so a key repeated in the stream
    /// keeps its last value.
    /// </summary>
    private Dictionary<string, ActiveSubscriptionInfo> _Subscriptions;
    private Dictionary<string, EncounterCompletion> _EncounterCompletions;
    private Dictionary<string, double> _DailyBountyCompletionTimestamps;

    /// <summary>
    /// Public mutable struct of flags; setters below only ever set a flag to true, and nothing
    /// shown here clears one.
    /// </summary>
    public Isset __isset;

    public List<CharacterItem> Characters
    {
      get
      {
        return this._characters;
      }
      set
      {
        this._characters = value;
      }
    }

    public List<GearItem> Gears
    {
      get
      {
        return this._gears;
      }
      set
      {
        this._gears = value;
      }
    }

    public List<XpPackItem> XpPacks
    {
      get
      {
        return this._xpPacks;
      }
      set
      {
        this._xpPacks = value;
      }
    }

    /// <summary>
    /// Builds a new Player from this item and returns it; TrackingItem and ProgressionItem are
    /// handed to their wrappers as they are, even if null.
    /// </summary>
    public Player LoadPlayer()
    {
      Player player = new Player("Player");
      player.LastDailyRewardIndex = this.DailyRewardIndex;
      player.DailyRewardLastClaimed = this.DailyRewardLastClaimed;
      player.EnergyLastUpdated = this.EnergyLastUpdated;
      player.TimeZone = this.TimeZone;
      // Inventory is created with the currency first, and Load then adds gears and XP packs to it.
      player.Inventory = new PlayerInventory(player, this.InGameCurrency);
      player.Inventory.Load(this.Gears, this.XpPacks);
      player.Crew = new PlayerCrew(player);
      player.Crew.Load(this.Characters);
      // Runs only after both Inventory and Crew are assigned; moved above them, it would run
      // before either exists on the player.
      player.EnsureEquippedInInventory();
      player.Tracking = new PlayerTracking(player, this.TrackingItem);
      player.Progression = new PlayerProgression(player, this.ProgressionItem);
      // FreeLootProgress and Subscriptions pass through as they are and may be null, unlike the
      // two dictionaries below.
      player.FreeLootProgress = FreeLootProgress;
      player.Subscriptions = this.Subscriptions;
      // A missing map becomes an empty dictionary, so the Player never receives null here.
      player.EncounterCompletions = this.EncounterCompletions != null ?
          this.EncounterCompletions : new System.Collections.Generic.Dictionary<string, EncounterCompletion>();
      player.DailyBountyCompletionTimestamps = this.DailyBountyCompletionTimestamps != null
                                               ? this.DailyBountyCompletionTimestamps
                                               : new Dictionary<string, double>();
      // Applies this item's time zone to the shared TimeTracker, so loading a player also changes
      // the global offset.
      TimeTracker.Instance.SetTimeZoneOffset (this.TimeZone);
      return player;
    }

    /// <summary>
    /// Merges this item into an existing Player instead of creating one; Inventory, Crew and
    /// Progression must already exist on the player, and ProgressionItem must be non-null because
    /// its Rank is read without a check.
    /// </summary>
    public void UpdatePlayer(Player player)
    {
      player.LastDailyRewardIndex = this.DailyRewardIndex;
      player.DailyRewardLastClaimed = this.DailyRewardLastClaimed;
      player.TimeZone = this.TimeZone;
      player.EnergyLastUpdated = this.EnergyLastUpdated;
      // Rank and reputation are overwritten unconditionally; the rest of the progression item is
      // not copied except the single bounty entry handled below.
      player.Progression.Rank = this.ProgressionItem.Rank;
      player.Progression.Reputation = this.ProgressionItem.Reputation;
      // All three bounty progression objects must be present; if any is null the whole bounty
      // merge is skipped and the player's existing bounty progress stays as it is.
      if (this.ProgressionItem.DailyBountiesProgression != null 
        && this.ProgressionItem.DailyBountiesProgression.DailyBountyProgressions != null
        && player.Progression.Item.DailyBountiesProgression != null)
      {
        // Today's bounty set is looked up through the global DataManager's CurrentPlayer, not
        // through the player passed in.
        DailyBountiesData todaysBountiesData =
          DataManager.Instance.DailyBountiesDatabase.GetDailyBountiesData(
            DataManager.Instance.CurrentPlayer.Progression.GetDailyBountyProgressionId());
        // Copies only the entry for today's final bounty, and only when the player's stored bounty
        // set ID matches today's; for example, stored ID 5 against today's ID 6 copies nothing,
        // and other bounty entries are never changed here.
        if (player.Progression.Item.DailyBountiesProgression.DailyBountiesDataId == todaysBountiesData.Id
          && this.ProgressionItem.DailyBountiesProgression.DailyBountyProgressions.ContainsKey(
            todaysBountiesData.FinalDailyBountyId))
          player.Progression.Item.DailyBountiesProgression.DailyBountyProgressions[todaysBountiesData.FinalDailyBountyId]
            = this.ProgressionItem.DailyBountiesProgression.DailyBountyProgressions[
              todaysBountiesData.FinalDailyBountyId];

      }
      // Same null-to-empty rule as LoadPlayer, so a missing map clears the player's completions
      // rather than keeping the old ones.
      player.EncounterCompletions = this.EncounterCompletions != null ? 
        this.EncounterCompletions : new System.Collections.Generic.Dictionary<string, EncounterCompletion>();
      player.DailyBountyCompletionTimestamps = this.DailyBountyCompletionTimestamps != null
                                               ? this.DailyBountyCompletionTimestamps
                                               : new Dictionary<string, double>();
      // Assigned even when null, so a null in this item replaces the player's existing value.
      player.FreeLootProgress = FreeLootProgress;
      player.Subscriptions = this.Subscriptions;

      // A null currency leaves the player's current currency untouched.
      if(this.InGameCurrency != null)
        player.Inventory.SetCurrency(this.InGameCurrency);

      // Gears gate the reload: if Gears is null, XP packs are not reloaded either, even when
      // XpPacks is set, and no gear-changed message is sent.
      if (this.Gears != null)
      {
        player.Inventory.Load(this.Gears, this.XpPacks);
        // Broadcast through the MvvmLight default Messenger after the inventory has been reloaded,
        // so listeners see the new gear.
        Messenger.Default.Send(new OnPlayerGearChangedEvent(player));
      }

      // Uses Crew.Update, not Load as in LoadPlayer; a null list leaves the crew unchanged.
      if(this.Characters != null)
        player.Crew.Update (this.Characters);

      // Repeated after the gear and crew merges because either of them may have changed.
      player.EnsureEquippedInInventory ();
		
      TimeTracker.Instance.SetTimeZoneOffset (this.TimeZone);
    }

    /// <summary>
    /// From here on, each setter marks its Isset flag before storing, so assigning null still
    /// counts as set; Write and ToString also test the value for null.
    /// </summary>
    public Currency InGameCurrency
    {
      get
      {
        return this._inGameCurrency;
      }
      set
      {
        this.__isset.inGameCurrency = true;
        this._inGameCurrency = value;
      }
    }

    public PlayerTrackingItem TrackingItem
    {
      get
      {
        return this._trackingItem;
      }
      set
      {
        this.__isset.trackingItem = true;
        this._trackingItem = value;
      }
    }

    public PlayerProgressionItem ProgressionItem
    {
      get
      {
        return this._progressionItem;
      }
      set
      {
        this.__isset.progressionItem = true;
        this._progressionItem = value;
      }
    }

    public string SaveVersion
    {
      get
      {
        return this._saveVersion;
      }
      set
      {
        this.__isset.saveVersion = true;
        this._saveVersion = value;
      }
    }

    /// <summary>
    /// Value-type fields default to 0 and are always written by Write whether or not their flag was
    /// ever set.
    /// </summary>
    public int DailyRewardIndex
    {
      get
      {
        return this._dailyRewardIndex;
      }
      set
      {
        this.__isset.dailyRewardIndex = true;
        this._dailyRewardIndex = value;
      }
    }

    public double DailyRewardLastClaimed
    {
      get
      {
        return this._dailyRewardLastClaimed;
      }
      set
      {
        this.__isset.dailyRewardLastClaimed = true;
        this._dailyRewardLastClaimed = value;
      }
    }

    public double EnergyLastUpdated
    {
      get
      {
        return this._energyLastUpdated;
      }
      set
      {
        this.__isset.energyLastUpdated = true;
        this._energyLastUpdated = value;
      }
    }

    public string TimeZone
    {
      get
      {
        return this._timeZone;
      }
      set
      {
        this.__isset.timeZone = true;
        this._timeZone = value;
      }
    }

    public string SwrveUserId
    {
      get
      {
        return this._swrveUserId;
      }
      set
      {
        this.__isset.swrveUserId = true;
        this._swrveUserId = value;
      }
    }

    public string Platform
    {
      get
      {
        return this._platform;
      }
      set
      {
        this.__isset.platform = true;
        this._platform = value;
      }
    }

    public List<FreeLootProgress> FreeLootProgress
    {
      get
      {
        return _freeLootProgress;
      }
      set
      {
        __isset.freeLootProgress = true;
        _freeLootProgress = value;
      }
    }

    public Dictionary<string, ActiveSubscriptionInfo> Subscriptions
    {
      get
      {
        return this._Subscriptions;
      }
      set
      {
        this.__isset.Subscriptions = true;
        this._Subscriptions = value;
      }
    }

    public Dictionary<string, EncounterCompletion> EncounterCompletions
    {
      get
      {
        return this._EncounterCompletions;
      }
      set
      {
        this.__isset.EncounterCompletions = true;
        this._EncounterCompletions = value;
      }
    }

    public Dictionary<string, double> DailyBountyCompletionTimestamps
    {
      get
      {
        return this._DailyBountyCompletionTimestamps;
      }
      set
      {
        this.__isset.DailyBountyCompletionTimestamps = true;
        this._DailyBountyCompletionTimestamps = value;
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker, in whatever order the stream gives them; fields absent
    /// from the stream keep their previous values, since nothing is reset first.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      TField tfield;
      iprot.ReadStructBegin();
      while (true)
      {
        tfield = iprot.ReadFieldBegin();
        // Stop ends the loop before ReadFieldEnd, matching Thrift's struct framing.
        if (tfield.Type == TType.Stop)
          break;
        switch (tfield.ID)
        {
          case 1:
            // A known ID with an unexpected wire type is skipped rather than failing, so an
            // unexpected type drops that one field.
            if (tfield.Type == TType.Struct)
            {
              // Assigned through the property, which sets the Isset flag, then filled in place by
              // the nested Read.
              this.InGameCurrency = new Currency();
              this.InGameCurrency.Read(iprot);
            }
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.Struct)
            {
              this.TrackingItem = new PlayerTrackingItem();
              this.TrackingItem.Read(iprot);
            }
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 5:
            if (tfield.Type == TType.Struct)
            {
              this.ProgressionItem = new PlayerProgressionItem();
              this.ProgressionItem.Read(iprot);
            }
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 6:
            if (tfield.Type == TType.String)
              this.SaveVersion = iprot.ReadString();
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 7:
            if (tfield.Type == TType.I32)
              this.DailyRewardIndex = iprot.ReadI32();
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 8:
            if (tfield.Type == TType.Double)
              this.DailyRewardLastClaimed = iprot.ReadDouble();
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 9:
            if (tfield.Type == TType.Double)
              this.EnergyLastUpdated = iprot.ReadDouble();
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 10:
            if (tfield.Type == TType.String)
              this.TimeZone = iprot.ReadString();
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 11:
            if (tfield.Type == TType.String)
              this.SwrveUserId = iprot.ReadString();
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 12:
            if (tfield.Type == TType.String)
              this.Platform = iprot.ReadString();
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 13:
            if (tfield.Type == TType.List)
            {
              // Replaces any existing list; the element count comes from the list header, for
              // example a header of 3 reads exactly three nested structs.
              this.FreeLootProgress = new List<FreeLootProgress>();
              TList tetmp = iprot.ReadListBegin();
              for (int tmp = 0; tmp < tetmp.Count; ++tmp)
              {
                FreeLootProgress progress = new FreeLootProgress();
                progress.Read(iprot);
                this.FreeLootProgress.Add(progress);
              }
              iprot.ReadListEnd();
            }
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 14:
            if (tfield.Type == TType.Map)
            {
              // Each map entry is read as a string key followed by a nested struct, matching the
              // String/Struct map header that Write emits.
              this.Subscriptions = new Dictionary<string, ActiveSubscriptionInfo>();
              TMap tetmp = iprot.ReadMapBegin();
              for (int tmp = 0; tmp < tetmp.Count; ++tmp)
              {
                string str = iprot.ReadString();
                ActiveSubscriptionInfo subscriptionInfo = new ActiveSubscriptionInfo();
                subscriptionInfo.Read(iprot);
                this.Subscriptions[str] = subscriptionInfo;
              }
              iprot.ReadMapEnd();
            }
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 15:
            if (tfield.Type == TType.Map)
            {
              this.EncounterCompletions = new Dictionary<string, EncounterCompletion>();
              TMap tetmp = iprot.ReadMapBegin();
              for (int tmp = 0; tmp < tetmp.Count; ++tmp)
              {
                string str = iprot.ReadString();
                EncounterCompletion completion = new EncounterCompletion();
                completion.Read(iprot);
                this.EncounterCompletions[str] = completion;
              }
              iprot.ReadMapEnd();
            }
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 16:
            if (tfield.Type == TType.Map)
            {
              // Unlike the two maps above, values here are plain doubles read straight from the
              // protocol.
              this.DailyBountyCompletionTimestamps = new Dictionary<string, double>();
              TMap tetmp = iprot.ReadMapBegin();
              for (int tmp = 0; tmp < tetmp.Count; ++tmp)
              {
                string str = iprot.ReadString();
                double timestamp = iprot.ReadDouble();
                this.DailyBountyCompletionTimestamps[str] = timestamp;
              }
              iprot.ReadMapEnd();
            }
            else
              TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          // Unknown IDs, including 2 and 3, are skipped so the loop stays aligned with the stream.
          default:
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in ascending ID order; reference-typed fields are emitted only when non-null,
    /// so a null field is simply absent on the wire and Read leaves the target's value as it was.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct tstruct1 = new TStruct(nameof (PlayerItem));
      oprot.WriteStructBegin(tstruct1);
      // One TField instance is reused; each block sets Name, Type and ID before WriteFieldBegin,
      // so a new block must set all three.
      TField tfield1 = new TField();
      if (this.InGameCurrency != null)
      {
        tfield1.Name = "inGameCurrency";
        tfield1.Type = TType.Struct;
        tfield1.ID = (short) 1;
        oprot.WriteFieldBegin(tfield1);
        this.InGameCurrency.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.TrackingItem != null)
      {
        tfield1.Name = "trackingItem";
        tfield1.Type = TType.Struct;
        tfield1.ID = (short) 4;
        oprot.WriteFieldBegin(tfield1);
        this.TrackingItem.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.ProgressionItem != null)
      {
        tfield1.Name = "progressionItem";
        tfield1.Type = TType.Struct;
        tfield1.ID = (short) 5;
        oprot.WriteFieldBegin(tfield1);
        this.ProgressionItem.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.SaveVersion != null)
      {
        tfield1.Name = "saveVersion";
        tfield1.Type = TType.String;
        tfield1.ID = (short) 6;
        oprot.WriteFieldBegin(tfield1);
        oprot.WriteString(this.SaveVersion);
        oprot.WriteFieldEnd();
      }
      // IDs 7 to 9 have no null guard and are always written, using 0 when never assigned.
      tfield1.Name = "dailyRewardIndex";
      tfield1.Type = TType.I32;
      tfield1.ID = (short) 7;
      oprot.WriteFieldBegin(tfield1);
      oprot.WriteI32(this.DailyRewardIndex);
      oprot.WriteFieldEnd();
      tfield1.Name = "dailyRewardLastClaimed";
      tfield1.Type = TType.Double;
      tfield1.ID = (short) 8;
      oprot.WriteFieldBegin(tfield1);
      oprot.WriteDouble(this.DailyRewardLastClaimed);
      oprot.WriteFieldEnd();
      tfield1.Name = "energyLastUpdated";
      tfield1.Type = TType.Double;
      tfield1.ID = (short) 9;
      oprot.WriteFieldBegin(tfield1);
      oprot.WriteDouble(this.EnergyLastUpdated);
      oprot.WriteFieldEnd();
      if (this.TimeZone != null)
      {
        tfield1.Name = "timeZone";
        tfield1.Type = TType.String;
        tfield1.ID = (short) 10;
        oprot.WriteFieldBegin(tfield1);
        oprot.WriteString(this.TimeZone);
        oprot.WriteFieldEnd();
      }
      if (this.SwrveUserId != null)
      {
        tfield1.Name = "swrveUserId";
        tfield1.Type = TType.String;
        tfield1.ID = (short) 11;
        oprot.WriteFieldBegin(tfield1);
        oprot.WriteString(this.SwrveUserId);
        oprot.WriteFieldEnd();
      }
      if (this.Platform != null)
      {
        tfield1.Name = "platform";
        tfield1.Type = TType.String;
        tfield1.ID = (short) 12;
        oprot.WriteFieldBegin(tfield1);
        oprot.WriteString(this.Platform);
        oprot.WriteFieldEnd();
      }
      if (this.FreeLootProgress != null)
      {
        tfield1.Name = "freeLootProgress";
        tfield1.Type = TType.List;
        tfield1.ID = 13;
        oprot.WriteFieldBegin(tfield1);
        // The list header carries Count, so the loop must write exactly that many elements for
        // Read to stay aligned.
        oprot.WriteListBegin(new TList(TType.Struct, this.FreeLootProgress.Count));
        foreach (FreeLootProgress progress in this.FreeLootProgress)
          progress.Write(oprot);
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.Subscriptions != null)
      {
        tfield1.Name = "Subscriptions";
        tfield1.Type = TType.Map;
        tfield1.ID = (short) 14;
        oprot.WriteFieldBegin(tfield1);
        // The map header declares String keys and Struct values, which Read expects when it reads
        // a string followed by a nested struct.
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.Subscriptions.Count));
        foreach (string key in this.Subscriptions.Keys)
        {
          oprot.WriteString(key);
          this.Subscriptions[key].Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.EncounterCompletions != null)
      {
        tfield1.Name = "EncounterCompletions";
        tfield1.Type = TType.Map;
        tfield1.ID = (short) 15;
        oprot.WriteFieldBegin(tfield1);
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.EncounterCompletions.Count));
        foreach (string key in this.EncounterCompletions.Keys)
        {
          oprot.WriteString(key);
          this.EncounterCompletions[key].Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.DailyBountyCompletionTimestamps != null)
      {
        tfield1.Name = "DailyBountyCompletionTimestamps";
        tfield1.Type = TType.Map;
        tfield1.ID = (short) 16;
        oprot.WriteFieldBegin(tfield1);
        // Map of String to Double, which pairs with the ReadString and ReadDouble calls in Read.
        oprot.WriteMapBegin(new TMap(TType.String, TType.Double, this.DailyBountyCompletionTimestamps.Count));
        foreach (string key in this.DailyBountyCompletionTimestamps.Keys)
        {
          oprot.WriteString(key);
          oprot.WriteDouble(this.DailyBountyCompletionTimestamps[key]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct; Read's loop depends on it to terminate.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists fields in ID order with comma separators; a reference field appears only when it is
    /// both non-null and flagged in Isset, and a value field only when flagged.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder("PlayerItem(");
      // Tracks whether anything has been appended yet, so the first included field gets no leading
      // comma.
      bool first = true;
      if (this.InGameCurrency != null && this.__isset.inGameCurrency)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("InGameCurrency: ");
        stringBuilder.Append(this.InGameCurrency == null ? "<null>" : this.InGameCurrency.ToString());
      }
      if (this.TrackingItem != null && this.__isset.trackingItem)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("TrackingItem: ");
        stringBuilder.Append(this.TrackingItem == null ? "<null>" : this.TrackingItem.ToString());
      }
      if (this.ProgressionItem != null && this.__isset.progressionItem)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("ProgressionItem: ");
        stringBuilder.Append(this.ProgressionItem == null ? "<null>" : this.ProgressionItem.ToString());
      }
      if (this.SaveVersion != null && this.__isset.saveVersion)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("SaveVersion: ");
        stringBuilder.Append(this.SaveVersion);
      }
      // Value-type fields are shown only when their setter has run; a DailyRewardIndex never
      // assigned is omitted even though Write still sends 0.
      if (this.__isset.dailyRewardIndex)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("DailyRewardIndex: ");
        stringBuilder.Append(this.DailyRewardIndex);
      }
      if (this.__isset.dailyRewardLastClaimed)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("DailyRewardLastClaimed: ");
        stringBuilder.Append(this.DailyRewardLastClaimed);
      }
      if (this.__isset.energyLastUpdated)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("EnergyLastUpdated: ");
        stringBuilder.Append(this.EnergyLastUpdated);
      }
      if (this.TimeZone != null && this.__isset.timeZone)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("TimeZone: ");
        stringBuilder.Append(this.TimeZone);
      }
      if (this.SwrveUserId != null && this.__isset.swrveUserId)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("SwrveUserId: ");
        stringBuilder.Append(this.SwrveUserId);
      }
      if (this.Platform != null && this.__isset.platform)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("Platform: ");
        stringBuilder.Append(this.Platform);
      }
      if (this.FreeLootProgress != null && this.__isset.freeLootProgress)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("FreeLootProgress: ");
        // Append(object) uses the collection's own ToString, which for List and Dictionary gives
        // the type name, not the entries.
        stringBuilder.Append(this.FreeLootProgress);
      }
      if (this.Subscriptions != null && this.__isset.Subscriptions)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("Subscriptions: ");
        stringBuilder.Append(this.Subscriptions);
      }
      if (this.EncounterCompletions != null && this.__isset.EncounterCompletions)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("EncounterCompletions: ");
        stringBuilder.Append(this.EncounterCompletions);
      }
      if (this.DailyBountyCompletionTimestamps != null && this.__isset.DailyBountyCompletionTimestamps)
      {
        if (!first)
          stringBuilder.Append(", ");
        first = false;
        stringBuilder.Append("DailyBountyCompletionTimestamps: ");
        stringBuilder.Append(this.DailyBountyCompletionTimestamps);
      }
      stringBuilder.Append(")");
      return stringBuilder.ToString();
    }

    /// <summary>
    /// One flag per serialized field, named after the wire field names; the three unserialized
    /// lists have none.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool inGameCurrency;
      public bool trackingItem;
      public bool progressionItem;
      public bool saveVersion;
      public bool dailyRewardIndex;
      public bool dailyRewardLastClaimed;
      public bool energyLastUpdated;
      public bool timeZone;
      public bool swrveUserId;
      public bool platform;
      public bool freeLootProgress;
      public bool Subscriptions;
      public bool EncounterCompletions;
      public bool DailyBountyCompletionTimestamps;
    }
  }
}
