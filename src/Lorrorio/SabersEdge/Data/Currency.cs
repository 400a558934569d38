/*
 * Represents a wallet: three fixed amounts (Doubloons, Stones, Energy) and a dictionary of amounts
 * keyed by CustomCurrency. The constructors always leave CustomCurrencies non-null, and the +
 * operator merges two wallets into a new one without changing either. Automaton, Medals and
 * HasMultiplayer look up particular custom currencies named by
 * DataManager.Instance.GameConfiguration. Read replaces the dictionary with one built from the
 * stream, and each key there is a CustomCurrency struct read inline. Dictionary lookups work only
 * because CustomCurrency compares by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    /// <summary>
    /// A key read from the stream and the configuration's instance of the same currency find the
    /// same entry, because CustomCurrency equality rests on Id alone.
    /// </summary>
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

    public Currency()
    {
      // The field is assigned directly, so __isset.customCurrencies stays false even though the
      // dictionary exists. The fixed amounts stay 0 and unflagged.
      _customCurrencies = new Dictionary<CustomCurrency, int>();
    }

    /// <summary>
    /// Chains with null custom amounts, which the four-argument constructor turns into an empty
    /// dictionary.
    /// </summary>
    public Currency(int doubloons, int stones, int energy) : this(doubloons, stones, energy, null)
    {
    }

    /// <summary>
    /// The custom amounts are copied, so the new wallet does not share its dictionary with the caller.
    /// </summary>
    public Currency(int doubloons, int stones, int energy, Dictionary<CustomCurrency, int> customCurrencies)
    {
      Doubloons = doubloons;
      Stones = stones;
      Energy = energy;
      CustomCurrencies = customCurrencies == null ? new Dictionary<CustomCurrency, int>() : new Dictionary<CustomCurrency, int>(customCurrencies);
    }

    /// <summary>
    /// This value is derived from the game configuration rather than stored, so JsonIgnore keeps it
    /// out of Newtonsoft JSON output. Read and Write never touch it.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public int Automaton
    {
      get
      {
        // Returns 0 when the configured currency is null or missing from this wallet, through
        // GetCustomCurrency.
        return GetCustomCurrency(DataManager.Instance.GameConfiguration.AutomatonCurrency);
      }
    }

    [Newtonsoft.Json.JsonIgnore]
    public int Medals
    {
      get
      {
        int medals = 0;
        // Sums the amount of every multiplayer currency. For example, two configured currencies
        // holding 4 and 6 give 10, and a null list or a wallet holding none of them gives 0.
        List<CustomCurrency> multiplayerCurrencies = DataManager.Instance.GameConfiguration.MultiplayerCurrencies;
        if (multiplayerCurrencies != null)
        {
          foreach (CustomCurrency currency in multiplayerCurrencies)
          {
            medals += GetCustomCurrency(currency);
          }
        }
        return medals;
      }
    }

    /// <summary>
    /// True when any custom currency amount is above zero.
    /// </summary>
    public bool HasCustomCurrency()
    {
      // A null or empty dictionary gives false, and zero or negative amounts do not count.
      return CustomCurrencies != null && CustomCurrencies.Values.Any(v => v > 0);
    }

    private int GetCustomCurrency(CustomCurrency currency)
    {
      int amount;
      // TryGetValue leaves amount at 0 on a miss, and the null checks make a missing currency or
      // dictionary read as 0 instead of throwing.
      return currency != null && CustomCurrencies != null && CustomCurrencies.TryGetValue(currency, out amount) ? amount : 0;
    }

    /// <summary>
    /// A new wallet holding both amounts, custom currencies added key by key.
    /// </summary>
    public static Currency operator +(Currency a, Currency b)
    {
      if (a == null || b == null)
      {
        // When one side is null, the other is returned as the same instance, not a copy, so the
        // caller may get back an object it already holds. When both are null, the result is null.
        return a ?? b;
      }
      // Passing a.CustomCurrencies goes through the copying constructor, so the loop below adds
      // into a new dictionary and a stays unchanged.
      Currency sum = new Currency(a.Doubloons + b.Doubloons, a.Stones + b.Stones, a.Energy + b.Energy, a.CustomCurrencies);
      if (b.CustomCurrencies != null)
      {
        foreach (KeyValuePair<CustomCurrency, int> kvp in b.CustomCurrencies)
        {
          int amount;
          // A key missing from a leaves amount at 0, so it enters the sum with b's value. For
          // example, a holding {X: 2} and b holding {X: 3, Y: 1} gives {X: 5, Y: 1}.
          sum.CustomCurrencies.TryGetValue(kvp.Key, out amount);
          sum.CustomCurrencies[kvp.Key] = amount + kvp.Value;
        }
      }
      return sum;
    }

    [Newtonsoft.Json.JsonIgnore]
    public bool HasMultiplayer
    {
      get
      {
        // This is true only when the summed multiplayer amounts are positive, so amounts that add
        // to 0 or less count as no multiplayer.
        return Medals > 0;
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
                // Each key is a fresh CustomCurrency holding only what the stream carried, and its
                // Id makes it equal to the configuration's instance. Two entries with the same Id
                // collapse into one, with the later amount winning through the indexer.
                CustomCurrency _s4 = new CustomCurrency();
                _s4.Read(iprot);
                CustomCurrency _k5 = _s4;
                _map1[_k5] = iprot.ReadI32();
              }
              iprot.ReadMapEnd();
              // Replaces the dictionary made by the constructor, so custom amounts held before
              // Read are discarded when field 5 is present.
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
      // The three fixed amounts are always written, as 0 if never set, while Id and the dictionary
      // are written only when non-null.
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
        // The map header gives key type Struct and value type I32. Each key goes out as a full
        // CustomCurrency struct, followed by its amount.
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
