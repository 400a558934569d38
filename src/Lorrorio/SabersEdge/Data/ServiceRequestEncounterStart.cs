/*
 * Serializes the start-of-encounter request as three fields: a string id, a QuestType enum carried
 * as an I32, and a list of I32 character ids. Setters raise the __isset flags. Write emits the
 * flagged fields, framing the list with its element type and count. Read rebuilds each field
 * through the setters.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /encounters/start: the encounter and the server ids of the crew sent in.
  /// </summary>
  [Serializable]
  public class ServiceRequestEncounterStart : ServiceRequestBase, TBase
  {
    private string _id;
    private QuestType _type;
    private List<int> _characterIds;

    [Serializable]
    public struct Isset {
      public bool id;
      public bool @type;
      public bool characterIds;
    }

    public Isset __isset;

    public ServiceRequestEncounterStart() {
    }

    public string Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    /// <summary>
    /// QuestType cannot be null, so only the flag decides whether it is sent; an assigned default
    /// value is still written.
    /// </summary>
    public QuestType Type {
      get {
        return _type;
      }
      set {
        __isset.@type = true;
        this._type = value;
      }
    }

    /// <summary>
    /// The setter stores the caller's list itself, so later edits to that list change what Write
    /// sends.
    /// </summary>
    public List<int> CharacterIds {
      get {
        return _characterIds;
      }
      set {
        __isset.characterIds = true;
        this._characterIds = value;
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
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The I32 is cast without checking it against the enum's members, so an unknown
              // number is kept as an undefined QuestType value.
              Type = (QuestType)iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              // Reads exactly the count given in the list header. A count of 0 yields an empty
              // list with the flag set, which differs from an absent field, where CharacterIds
              // keeps its earlier value.
              List<int> _list1 = new List<int>();
              TList _tlist2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              CharacterIds = _list1;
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
      TStruct struc = new TStruct("ServiceRequestEncounterStart");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.@type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (CharacterIds != null && __isset.characterIds) {
        field.Name = "characterIds";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // Example: the ids [4, 9] write a header of type I32 with count 2, then 4 and 9. An empty
        // list writes a header with count 0 and no elements.
        oprot.WriteListBegin(new TList(TType.I32, CharacterIds.Count));
        foreach (int _iter4 in CharacterIds)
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
