/*
 * Carries a GameData value and a list of Entity values as one Thrift struct, reading and writing
 * both by delegating to their own Read and Write. Field 1 holds the GameData struct and field 2
 * the entity list; each is written only when it is not null.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// The game data bundle (MarcoTransfer.bin.txt): the component tables and the entity list.
  /// </summary>
  [Serializable]
  public class MarcoTransfer : TAbstractBase, TBase
  {
    private GameData _components;
    private List<Entity> _entities;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool components;
      public bool entities;
    }

    public GameData Components
    {
      get
      {
        return _components;
      }
      set
      {
        __isset.components = true;
        this._components = value;
      }
    }

    public List<Entity> Entities
    {
      get
      {
        return _entities;
      }
      set
      {
        __isset.entities = true;
        this._entities = value;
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
            // A fresh GameData reads itself from the same protocol, consuming its own fields up to
            // its Stop marker, before this loop reads the next field id.
            if (field.Type == TType.Struct)
            {
              GameData _s1 = new GameData();
              _s1.Read(iprot);
              Components = _s1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List)
            {
              // Entities are read in wire order, each as a complete struct. The list is assigned
              // only after all Count of them are read, and an empty list comes back empty, not
              // null.
              List<Entity> _list2 = new List<Entity>();
              TList _l3 = iprot.ReadListBegin();
              for (int _i4 = 0; _i4 < _l3.Count; ++_i4)
              {
                Entity _s5 = new Entity();
                _s5.Read(iprot);
                _list2.Add(_s5);
              }
              iprot.ReadListEnd();
              Entities = _list2;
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
      TStruct struc = new TStruct("MarcoTransfer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Write tests for null only and does not consult __isset, so a Components value set to null
      // is simply left out.
      if (Components != null)
      {
        field.Name = "components";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Components.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Entities != null)
      {
        field.Name = "entities";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The list header declares TType.Struct with the current count. Each Entity then writes
        // its own struct body in list order, and Read rebuilds the list in that same order.
        oprot.WriteListBegin(new TList(TType.Struct, Entities.Count));
        foreach (Entity _iter6 in Entities)
        {
          _iter6.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
