using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Currency : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _doubloons;
    private int _stones;
    private int _energy;
    private Dictionary<CustomCurrency, int> _customCurrencies;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool doubloons;
      public bool stones;
      public bool energy;
      public bool customCurrencies;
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

    public int Doubloons
    {
      get
      {
        return _doubloons;
      }
      set
      {
        __isset.doubloons = true;
        this._doubloons = value;
      }
    }

    public int Stones
    {
      get
      {
        return _stones;
      }
      set
      {
        __isset.stones = true;
        this._stones = value;
      }
    }

    public int Energy
    {
      get
      {
        return _energy;
      }
      set
      {
        __isset.energy = true;
        this._energy = value;
      }
    }

    public Dictionary<CustomCurrency, int> CustomCurrencies
    {
      get
      {
        return _customCurrencies;
      }
      set
      {
        __isset.customCurrencies = true;
        this._customCurrencies = value;
      }
    }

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
            if (field.Type == TType.I32)
            {
              Doubloons = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              Stones = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              Energy = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map)
            {
              Dictionary<CustomCurrency, int> _map1 = new Dictionary<CustomCurrency, int>();
              TMap _m2 = iprot.ReadMapBegin();
              for (int _i3 = 0; _i3 < _m2.Count; ++_i3)
              {
                CustomCurrency _s4 = new CustomCurrency();
                _s4.Read(iprot);
                CustomCurrency _k5 = _s4;
                _map1[_k5] = iprot.ReadI32();
              }
              iprot.ReadMapEnd();
              CustomCurrencies = _map1;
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

    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("Currency");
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
      field.Name = "doubloons";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Doubloons);
      oprot.WriteFieldEnd();
      field.Name = "stones";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Stones);
      oprot.WriteFieldEnd();
      field.Name = "energy";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Energy);
      oprot.WriteFieldEnd();
      if (CustomCurrencies != null)
      {
        field.Name = "customCurrencies";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteMapBegin(new TMap(TType.Struct, TType.I32, CustomCurrencies.Count));
        foreach (CustomCurrency _iter6 in CustomCurrencies.Keys)
        {
          _iter6.Write(oprot);
          oprot.WriteI32(CustomCurrencies[_iter6]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
