/*
 * Holds an exotic-tile fight rule: a string id plus seven int weights and limits. Read fills these
 * values from a Thrift protocol. Write sends them back out. InitRule copies the seven ints onto an
 * AdvancedFightRulesManager. Every setter also raises the matching flag in __isset, so both
 * deserializing and direct assignment mark a field as present. Write and InitRule never look at
 * those flags, so a field that was never set still goes out as its default 0.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class FightRuleExoticTiles : TAbstractBase, TBase, IComponent, IFightRule
  {
    /// <summary>
    /// The only field that Write can leave out; a null id is not written at all.
    /// </summary>
    private string _id;
    private int _extraDoubloonsTileWeight;
    private int _extraStonesTileWeight;
    private int _maxExtraDoubloonsTiles;
    private int _maxExtraStonesTiles;
    private int _maxExoticTilesPerBoard;
    private int _maxExoticTilesPerGame;
    private int _exoticTileWeightOverride;

    /// <summary>
    /// Public presence flags, raised by each property setter, including the setter calls made
    /// inside Read. Nothing in this class clears them, and neither Write nor InitRule reads them.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// One bool per field, matching the Thrift field names. A struct's fields start false, so a new
    /// instance reports every field as absent until its setter runs.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool extraDoubloonsTileWeight;
      public bool extraStonesTileWeight;
      public bool maxExtraDoubloonsTiles;
      public bool maxExtraStonesTiles;
      public bool maxExoticTilesPerBoard;
      public bool maxExoticTilesPerGame;
      public bool exoticTileWeightOverride;
    }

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

    public int ExoticTileWeightOverride
    {
      get
      {
        return _exoticTileWeightOverride;
      }
      set
      {
        __isset.exoticTileWeightOverride = true;
        this._exoticTileWeightOverride = value;
      }
    }

    /// <summary>
    /// Assigns each of the seven int settings to the manager property of the same name, in
    /// declaration order. Id is not passed. A setting that was never read or assigned reaches the
    /// manager as 0.
    /// </summary>
    public void InitRule(AdvancedFightRulesManager manager)
    {
      manager.ExtraDoubloonsTileWeight = ExtraDoubloonsTileWeight;
      manager.ExtraStonesTileWeight = ExtraStonesTileWeight;
      manager.MaxExtraDoubloonsTiles = MaxExtraDoubloonsTiles;
      manager.MaxExtraStonesTiles = MaxExtraStonesTiles;
      manager.MaxExoticTilesPerBoard = MaxExoticTilesPerBoard;
      manager.MaxExoticTilesPerGame = MaxExoticTilesPerGame;
      manager.ExoticTileWeightOverride = ExoticTileWeightOverride;
    }

    /// <summary>
    /// Reads fields until the Stop marker, dispatching on field ID. A known ID is accepted only
    /// with its expected wire type; any other type is skipped. For example, if field 3 arrives as a
    /// String, it is skipped and ExtraStonesTileWeight keeps its previous value, with its isset
    /// flag unchanged. Unknown IDs are skipped, so extra fields from a newer writer do not break
    /// reading.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // The loop ends only at a Stop field. ReadFieldEnd runs after every field, including skipped
      // ones, to keep the protocol in step.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          // IDs 1–8 and their types here must stay in step with the IDs and types that Write uses.
          case 1:
            if (field.Type == TType.String)
            {
              Id = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32)
            {
              ExtraDoubloonsTileWeight = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              ExtraStonesTileWeight = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              MaxExtraDoubloonsTiles = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32)
            {
              MaxExtraStonesTiles = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32)
            {
              MaxExoticTilesPerBoard = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32)
            {
              MaxExoticTilesPerGame = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32)
            {
              ExoticTileWeightOverride = iprot.ReadI32();
            }
            else
            {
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

    /// <summary>
    /// Writes Id only when it is non-null. The seven ints are always written, even if never
    /// assigned, so a reader receives 0 for them and marks them as set. The struct is closed with a
    /// field Stop, which ends Read's loop.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("FightRuleExoticTiles");
      oprot.WriteStructBegin(struc);
      // A single TField instance is reused. Its Name, Type and ID are all reassigned before each
      // WriteFieldBegin.
      TField field = new TField();
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      field.Name = "extraDoubloonsTileWeight";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExtraDoubloonsTileWeight);
      oprot.WriteFieldEnd();
      field.Name = "extraStonesTileWeight";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExtraStonesTileWeight);
      oprot.WriteFieldEnd();
      field.Name = "maxExtraDoubloonsTiles";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxExtraDoubloonsTiles);
      oprot.WriteFieldEnd();
      field.Name = "maxExtraStonesTiles";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxExtraStonesTiles);
      oprot.WriteFieldEnd();
      field.Name = "maxExoticTilesPerBoard";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxExoticTilesPerBoard);
      oprot.WriteFieldEnd();
      field.Name = "maxExoticTilesPerGame";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxExoticTilesPerGame);
      oprot.WriteFieldEnd();
      field.Name = "exoticTileWeightOverride";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExoticTileWeightOverride);
      oprot.WriteFieldEnd();
      // This Stop marker is what ends the while loop in Read; without it a reader would keep
      // consuming fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
