/*
 * Groups the ids of the GearVisual entries that make up one level visual and carries them over a
 * Thrift protocol. Visuals resolves those ids into GearVisual objects through PartialHelper on
 * first access and caches the result. WeaponType.GetGearVisual then searches that list by rarity.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class WeaponTypeLevelVisual : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private List<string> _visualIds;

    /// <summary>
    /// Raised by the Id and VisualIds setters, including the calls made during Read. Write does not
    /// consult these flags.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool visualIds;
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

    public List<string> VisualIds
    {
      get
      {
        return _visualIds;
      }
      set
      {
        __isset.visualIds = true;
        this._visualIds = value;
      }
    }

    private List<GearVisual> _visuals;

    /// <summary>
    /// Kept out of JSON, so only the ids are stored. The lookup repeats while the cache is null.
    /// Once a non-null list is cached it stays, even if VisualIds is replaced later.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public List<GearVisual> Visuals
    {
      get
      {
        if (_visuals == null)
        {
          _visuals = PartialHelper.GetList<GearVisual>(VisualIds);
        }
        return _visuals;
      }
    }

    /// <summary>
    /// Reads until Stop. Fields with an unknown id or an unexpected wire type are skipped, so their
    /// properties and flags are left unchanged.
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
              // Reads exactly as many strings as the list header announces. VisualIds is assigned
              // only once the whole list has been consumed.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              VisualIds = _list1;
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
    /// Both fields are written only when non-null. An instance with neither field set writes just
    /// the struct framing and a Stop field.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("WeaponTypeLevelVisual");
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
      if (VisualIds != null)
      {
        field.Name = "visualIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, VisualIds.Count));
        foreach (string _iter4 in VisualIds)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
