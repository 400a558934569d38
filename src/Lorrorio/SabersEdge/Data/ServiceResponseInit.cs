/*
 * Holds the startup answer for a player (account, profile, item list and a server time string) and
 * moves it to and from a Thrift protocol. Read walks field headers until Stop. It builds each
 * nested ServerAccount, ServerProfile or ServerItem by calling that type's own Read on the same
 * protocol, and stores it through the property, which marks the matching __isset flag. Write sends
 * a field only when it is both non-null and marked, and each nested object writes itself in place
 * between the field's begin and end calls.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of POST /player/init: the account, its profile and inventory, and the server time.
  /// </summary>
  [Serializable]
  public class ServiceResponseInit : TBase
  {
    private ServerAccount _account;
    private ServerProfile _profile;
    private List<ServerItem> _inventory;
    private string _dateISO;

    /// <summary>
    /// One flag per field, raised by each property setter; it tells a field that was received or
    /// assigned apart from one left at its default.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool account;
      public bool profile;
      public bool inventory;
      public bool dateISO;
    }

    public Isset __isset;

    public ServiceResponseInit() {
    }

    public ServerAccount Account {
      get {
        return _account;
      }
      set {
        __isset.account = true;
        this._account = value;
      }
    }

    public ServerProfile Profile {
      get {
        return _profile;
      }
      set {
        __isset.profile = true;
        this._profile = value;
      }
    }

    public List<ServerItem> Inventory {
      get {
        return _inventory;
      }
      set {
        __isset.inventory = true;
        this._inventory = value;
      }
    }

    public string DateISO {
      get {
        return _dateISO;
      }
      set {
        __isset.dateISO = true;
        this._dateISO = value;
      }
    }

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
            if (field.Type == TType.Struct) {
              // The nested struct reads from the current stream position, so it has consumed all
              // of its own content before the next field header of this struct is read.
              ServerAccount _elem1 = new ServerAccount();
              _elem1.Read(iprot);
              Account = _elem1;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              ServerProfile _elem2 = new ServerProfile();
              _elem2.Read(iprot);
              Profile = _elem2;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              List<ServerItem> _list3 = new List<ServerItem>();
              TList _tlist4 = iprot.ReadListBegin();
              // The header's count drives the loop, so a list sent with zero elements gives an
              // empty list, not null, and still marks inventory as set.
              for (int _i5 = 0; _i5 < _tlist4.Count; ++_i5)
              {
                ServerItem _elem6 = new ServerItem();
                _elem6.Read(iprot);
                _list3.Add(_elem6);
              }
              iprot.ReadListEnd();
              Inventory = _list3;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              // The time is kept as the raw string received; it is not parsed or checked here.
              DateISO = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceResponseInit");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both checks apply: assigning null through a setter marks the field as set, yet such a
      // field is left out rather than written empty.
      if (Account != null && __isset.account) {
        field.Name = "account";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Account.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Inventory != null && __isset.inventory) {
        field.Name = "inventory";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The list header carries Inventory.Count before the items, so the list must not change
        // while Write runs, or the count and the items written would disagree.
        oprot.WriteListBegin(new TList(TType.Struct, Inventory.Count));
        foreach (ServerItem _iter7 in Inventory)
        {
          _iter7.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (DateISO != null && __isset.dateISO) {
        field.Name = "dateISO";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DateISO);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
