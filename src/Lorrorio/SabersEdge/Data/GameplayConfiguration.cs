using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Data
{
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class GameplayConfiguration : TAbstractBase, TBase, Lorrorio.SabersEdge.IComponent
  {
    private string _id;
    private int _extraActionTileWeight;
    private int _extraDoubloonsTileWeight;
    private int _extraStonesTileWeight;
    private int _extraLootTileWeight;
    private int _healingPotionTileWeight;
    private int _maxExoticTilesPerGame;
    private int _energyRegenerationRateInSeconds;
    private int _energyHardCap;
    private int _energyRegenerationValue;
    private int _maxExoticTilesPerBoard;
    private int _maxExtraActionTiles;
    private int _maxExtraDoubloonsTiles;
    private int _maxExtraStonesTiles;
    private int _maxHealingPotionTiles;
    private int _maxBuffsAtSameTime;
    private double _focusTileProbabilities;
    private int _maxFocusTilesPerGrid;
    private double _speedUpMultiplier;
    
    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }
    
    public int ExtraActionTileWeight
    {
      get
      {
        return _extraActionTileWeight;
      }
      set
      {
        __isset.extraActionTileWeight = true;
        this._extraActionTileWeight = value;
      }
    }
    
    public int ExtraDoubloonsTileWeight
    {
      get
      {
        return _extraDoubloonsTileWeight;
      }
      set
      {
        __isset.extraDoubloonsTileWeight = true;
        this._extraDoubloonsTileWeight = value;
      }
    }
    
    public int ExtraStonesTileWeight
    {
      get
      {
        return _extraStonesTileWeight;
      }
      set
      {
        __isset.extraStonesTileWeight = true;
        this._extraStonesTileWeight = value;
      }
    }
    
    public int ExtraLootTileWeight
    {
      get
      {
        return _extraLootTileWeight;
      }
      set
      {
        __isset.extraLootTileWeight = true;
        this._extraLootTileWeight = value;
      }
    }
    
    public int HealingPotionTileWeight
    {
      get
      {
        return _healingPotionTileWeight;
      }
      set
      {
        __isset.healingPotionTileWeight = true;
        this._healingPotionTileWeight = value;
      }
    }
    
    public int MaxExoticTilesPerGame
    {
      get
      {
        return _maxExoticTilesPerGame;
      }
      set
      {
        __isset.maxExoticTilesPerGame = true;
        this._maxExoticTilesPerGame = value;
      }
    }
    
    public int EnergyRegenerationRateInSeconds
    {
      get
      {
        return _energyRegenerationRateInSeconds;
      }
      set
      {
        __isset.energyRegenerationRateInSeconds = true;
        this._energyRegenerationRateInSeconds = value;
      }
    }
    
    public int EnergyHardCap
    {
      get
      {
        return _energyHardCap;
      }
      set
      {
        __isset.energyHardCap = true;
        this._energyHardCap = value;
      }
    }
    
    public int EnergyRegenerationValue
    {
      get
      {
        return _energyRegenerationValue;
      }
      set
      {
        __isset.energyRegenerationValue = true;
        this._energyRegenerationValue = value;
      }
    }
    
    public int MaxExoticTilesPerBoard
    {
      get
      {
        return _maxExoticTilesPerBoard;
      }
      set
      {
        __isset.maxExoticTilesPerBoard = true;
        this._maxExoticTilesPerBoard = value;
      }
    }
    
    public int MaxExtraActionTiles
    {
      get
      {
        return _maxExtraActionTiles;
      }
      set
      {
        __isset.maxExtraActionTiles = true;
        this._maxExtraActionTiles = value;
      }
    }
    
    public int MaxExtraDoubloonsTiles
    {
      get
      {
        return _maxExtraDoubloonsTiles;
      }
      set
      {
        __isset.maxExtraDoubloonsTiles = true;
        this._maxExtraDoubloonsTiles = value;
      }
    }
    
    public int MaxExtraStonesTiles
    {
      get
      {
        return _maxExtraStonesTiles;
      }
      set
      {
        __isset.maxExtraStonesTiles = true;
        this._maxExtraStonesTiles = value;
      }
    }
    
    public int MaxHealingPotionTiles
    {
      get
      {
        return _maxHealingPotionTiles;
      }
      set
      {
        __isset.maxHealingPotionTiles = true;
        this._maxHealingPotionTiles = value;
      }
    }
    
    public int MaxBuffsAtSameTime
    {
      get
      {
        return _maxBuffsAtSameTime;
      }
      set
      {
        __isset.maxBuffsAtSameTime = true;
        this._maxBuffsAtSameTime = value;
      }
    }
    
    public double FocusTileProbabilities
    {
      get
      {
        return _focusTileProbabilities;
      }
      set
      {
        __isset.focusTileProbabilities = true;
        this._focusTileProbabilities = value;
      }
    }
    
    public int MaxFocusTilesPerGrid
    {
      get
      {
        return _maxFocusTilesPerGrid;
      }
      set
      {
        __isset.maxFocusTilesPerGrid = true;
        this._maxFocusTilesPerGrid = value;
      }
    }
    
    public double SpeedUpMultiplier
    {
      get
      {
        return _speedUpMultiplier;
      }
      set
      {
        __isset.speedUpMultiplier = true;
        this._speedUpMultiplier = value;
      }
    }
    

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id;
      public bool extraActionTileWeight;
      public bool extraDoubloonsTileWeight;
      public bool extraStonesTileWeight;
      public bool extraLootTileWeight;
      public bool healingPotionTileWeight;
      public bool maxExoticTilesPerGame;
      public bool energyRegenerationRateInSeconds;
      public bool energyHardCap;
      public bool energyRegenerationValue;
      public bool maxExoticTilesPerBoard;
      public bool maxExtraActionTiles;
      public bool maxExtraDoubloonsTiles;
      public bool maxExtraStonesTiles;
      public bool maxHealingPotionTiles;
      public bool maxBuffsAtSameTime;
      public bool focusTileProbabilities;
      public bool maxFocusTilesPerGrid;
      public bool speedUpMultiplier;
    }
    
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              ExtraActionTileWeight = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ExtraDoubloonsTileWeight = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              ExtraStonesTileWeight = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              ExtraLootTileWeight = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              HealingPotionTileWeight = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              MaxExoticTilesPerGame = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              EnergyRegenerationRateInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              EnergyHardCap = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              EnergyRegenerationValue = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              MaxExoticTilesPerBoard = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              MaxExtraActionTiles = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              MaxExtraDoubloonsTiles = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              MaxExtraStonesTiles = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              MaxHealingPotionTiles = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              MaxBuffsAtSameTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Double) {
              FocusTileProbabilities = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              MaxFocusTilesPerGrid = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Double) {
              SpeedUpMultiplier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
    
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GameplayConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      field.Name = "extraActionTileWeight";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExtraActionTileWeight);
      oprot.WriteFieldEnd();
      field.Name = "extraDoubloonsTileWeight";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExtraDoubloonsTileWeight);
      oprot.WriteFieldEnd();
      field.Name = "extraStonesTileWeight";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExtraStonesTileWeight);
      oprot.WriteFieldEnd();
      field.Name = "extraLootTileWeight";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExtraLootTileWeight);
      oprot.WriteFieldEnd();
      field.Name = "healingPotionTileWeight";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(HealingPotionTileWeight);
      oprot.WriteFieldEnd();
      field.Name = "maxExoticTilesPerGame";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxExoticTilesPerGame);
      oprot.WriteFieldEnd();
      field.Name = "energyRegenerationRateInSeconds";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnergyRegenerationRateInSeconds);
      oprot.WriteFieldEnd();
      field.Name = "energyHardCap";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnergyHardCap);
      oprot.WriteFieldEnd();
      field.Name = "energyRegenerationValue";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnergyRegenerationValue);
      oprot.WriteFieldEnd();
      field.Name = "maxExoticTilesPerBoard";
      field.Type = TType.I32;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxExoticTilesPerBoard);
      oprot.WriteFieldEnd();
      field.Name = "maxExtraActionTiles";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxExtraActionTiles);
      oprot.WriteFieldEnd();
      field.Name = "maxExtraDoubloonsTiles";
      field.Type = TType.I32;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxExtraDoubloonsTiles);
      oprot.WriteFieldEnd();
      field.Name = "maxExtraStonesTiles";
      field.Type = TType.I32;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxExtraStonesTiles);
      oprot.WriteFieldEnd();
      field.Name = "maxHealingPotionTiles";
      field.Type = TType.I32;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxHealingPotionTiles);
      oprot.WriteFieldEnd();
      field.Name = "maxBuffsAtSameTime";
      field.Type = TType.I32;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxBuffsAtSameTime);
      oprot.WriteFieldEnd();
      field.Name = "focusTileProbabilities";
      field.Type = TType.Double;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(FocusTileProbabilities);
      oprot.WriteFieldEnd();
      field.Name = "maxFocusTilesPerGrid";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxFocusTilesPerGrid);
      oprot.WriteFieldEnd();
      field.Name = "speedUpMultiplier";
      field.Type = TType.Double;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpeedUpMultiplier);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GameplayConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.extraActionTileWeight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraActionTileWeight: ");
        __sb.Append(ExtraActionTileWeight);
      }
      if (__isset.extraDoubloonsTileWeight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraDoubloonsTileWeight: ");
        __sb.Append(ExtraDoubloonsTileWeight);
      }
      if (__isset.extraStonesTileWeight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraStonesTileWeight: ");
        __sb.Append(ExtraStonesTileWeight);
      }
      if (__isset.extraLootTileWeight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraLootTileWeight: ");
        __sb.Append(ExtraLootTileWeight);
      }
      if (__isset.healingPotionTileWeight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HealingPotionTileWeight: ");
        __sb.Append(HealingPotionTileWeight);
      }
      if (__isset.maxExoticTilesPerGame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxExoticTilesPerGame: ");
        __sb.Append(MaxExoticTilesPerGame);
      }
      if (__isset.energyRegenerationRateInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnergyRegenerationRateInSeconds: ");
        __sb.Append(EnergyRegenerationRateInSeconds);
      }
      if (__isset.energyHardCap) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnergyHardCap: ");
        __sb.Append(EnergyHardCap);
      }
      if (__isset.energyRegenerationValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnergyRegenerationValue: ");
        __sb.Append(EnergyRegenerationValue);
      }
      if (__isset.maxExoticTilesPerBoard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxExoticTilesPerBoard: ");
        __sb.Append(MaxExoticTilesPerBoard);
      }
      if (__isset.maxExtraActionTiles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxExtraActionTiles: ");
        __sb.Append(MaxExtraActionTiles);
      }
      if (__isset.maxExtraDoubloonsTiles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxExtraDoubloonsTiles: ");
        __sb.Append(MaxExtraDoubloonsTiles);
      }
      if (__isset.maxExtraStonesTiles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxExtraStonesTiles: ");
        __sb.Append(MaxExtraStonesTiles);
      }
      if (__isset.maxHealingPotionTiles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxHealingPotionTiles: ");
        __sb.Append(MaxHealingPotionTiles);
      }
      if (__isset.maxBuffsAtSameTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxBuffsAtSameTime: ");
        __sb.Append(MaxBuffsAtSameTime);
      }
      if (__isset.focusTileProbabilities) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FocusTileProbabilities: ");
        __sb.Append(FocusTileProbabilities);
      }
      if (__isset.maxFocusTilesPerGrid) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxFocusTilesPerGrid: ");
        __sb.Append(MaxFocusTilesPerGrid);
      }
      if (__isset.speedUpMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpeedUpMultiplier: ");
        __sb.Append(SpeedUpMultiplier);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
