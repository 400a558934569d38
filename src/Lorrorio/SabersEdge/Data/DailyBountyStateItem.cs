/*
 * Holds one integer, the progress of a single daily bounty, as Thrift field 1. It serves as the
 * value type in DailyBountiesProgressItem's progression map. Write emits progress only after the
 * setter has run, either from code or from Read, so a fresh instance writes a struct containing
 * nothing but the stop marker.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Progress of the player in one daily bounty.
  /// </summary>
  [Serializable]
  public class DailyBountyStateItem : TBase
  {
    private int _progress;

    [Serializable]
    public struct Isset {
      public bool progress;
    }

    public Isset __isset;

    public DailyBountyStateItem() {
    }

    public int Progress {
      get {
        return _progress;
      }
      set {
        __isset.progress = true;
        this._progress = value;
      }
    }

    /// <summary>
    /// Progress is read only when field 1 arrives as I32. Otherwise the field is skipped, and
    /// Progress stays at its current value with its flag unchanged.
    /// </summary>
    public void Read (TProtocol iprot) {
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
              Progress = iprot.ReadI32();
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
      TStruct struc = new TStruct("DailyBountyStateItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An explicitly assigned 0 is written here, while a value never assigned is left out.
      if (__isset.progress) {
        field.Name = "progress";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Progress);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
