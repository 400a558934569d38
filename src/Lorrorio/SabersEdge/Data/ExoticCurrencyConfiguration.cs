/*
 * Holds one exotic-currency setting: a string id and a list of integer amounts indexed by level,
 * moved over Thrift by Read and Write. GetCurrency passes the list and the level to SkillHelper,
 * so CurrencyLvls has to be read or set before GetCurrency is called.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class ExoticCurrencyConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    /// <summary>
    /// Keeps its values in the order they arrive on the wire, and this is the order
    /// GetValueForLevel receives.
    /// </summary>
    private List<int> _currencyLvls;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool currencyLvls;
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

    public List<int> CurrencyLvls
    {
      get
      {
        return _currencyLvls;
      }
      set
      {
        __isset.currencyLvls = true;
        this._currencyLvls = value;
      }
    }

    /// <summary>
    /// The amount an exotic tile of this kind yields at the given level (levels past the list repeat its last value).
    /// </summary>
    public int GetCurrency(int level)
    {
      return SkillHelper.GetValueForLevel(CurrencyLvls, level);
    }

    /// <summary>
    /// Reads id as a string under ID 1 and the level list as a list of i32 under ID 2, stopping at
    /// the Stop marker. Unknown IDs and known IDs with an unexpected type are skipped. Both values
    /// are assigned through their setters, so each one raises its isset flag.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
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
            if (field.Type == TType.List)
            {
              // A zero count still yields an empty, non-null list, and this replaces any earlier
              // list.
              List<int> _list1 = new List<int>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              CurrencyLvls = _list1;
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
    /// Emits each field whenever it is non-null and does not consult __isset. An empty level list
    /// is still written, with a count of zero.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("ExoticCurrencyConfiguration");
      oprot.WriteStructBegin(struc);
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
      if (CurrencyLvls != null)
      {
        field.Name = "currencyLvls";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, CurrencyLvls.Count));
        foreach (int _iter4 in CurrencyLvls)
        {
          oprot.WriteI32(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
