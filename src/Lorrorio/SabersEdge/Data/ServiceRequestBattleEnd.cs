/*
 * Carries a battle-end request (an event id, an optional Currency bonus and a victory flag) and
 * converts it to and from a Thrift protocol stream. Each property setter marks its field in
 * __isset, so both Read and plain assignment record which fields were supplied. Read walks the
 * incoming fields until the stop marker. Write emits fields by numeric id. ToString reports only
 * the fields marked as set.
 */
using System;
using System.Text;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class ServiceRequestBattleEnd : ServiceRequestBase, TBase
  {
    private int _eventId;
    private Currency _bonus;
    private bool _victory;

    [Serializable]
    public struct Isset {
      public bool eventId;
      public bool bonus;
      public bool victory;
    }

    /// <summary>
    /// These flags become true only through the property setters. Assigning the backing fields
    /// directly leaves them false, so ToString would leave those values out.
    /// </summary>
    public Isset __isset;

    public ServiceRequestBattleEnd() {
    }

    public int EventId {
      get {
        return _eventId;
      }
      set {
        __isset.eventId = true;
        this._eventId = value;
      }
    }

    public Currency Bonus {
      get {
        return _bonus;
      }
      set {
        __isset.bonus = true;
        this._bonus = value;
      }
    }

    public bool Victory {
      get {
        return _victory;
      }
      set {
        __isset.victory = true;
        this._victory = value;
      }
    }

    /// <summary>
    /// Unknown field ids, and known ids that arrive with an unexpected wire type, are skipped
    /// rather than rejected. A field missing from the stream keeps its current value and flag.
    /// </summary>
    public void Read (TProtocol iprot) {
      {
        iprot.ReadStructBegin();
        while (true)
        {
          TField field = iprot.ReadFieldBegin();
          if (field.Type == TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == TType.I32) {
                EventId = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.Struct) {
                // A new Currency is created before reading, so a second bonus field in the same
                // stream replaces the first one instead of merging into it.
                Bonus = new Currency();
                Bonus.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == TType.Bool) {
                Victory = iprot.ReadBool();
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
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestBattleEnd");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field; its name, type and id are overwritten
      // before each WriteFieldBegin.
      TField field = new TField();
      field.Name = "eventId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // EventId and Victory are written whether or not __isset marks them, so unset values go out
      // as 0 and false. Only Bonus is left out, and only when it is null.
      oprot.WriteI32(EventId);
      oprot.WriteFieldEnd();
      if (Bonus != null) {
        field.Name = "bonus";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Bonus.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "victory";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Victory);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestBattleEnd(");
      bool __first = true;
      if (__isset.eventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventId: ");
        __sb.Append(EventId);
      }
      if (Bonus != null && __isset.bonus) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bonus: ");
        __sb.Append(Bonus== null ? "<null>" : Bonus.ToString());
      }
      if (__isset.victory) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Victory: ");
        __sb.Append(Victory);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
