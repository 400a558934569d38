/*
 * Describes an offensive skill as ids: a list of tile distribution ids and one special type id,
 * carried over Thrift by Read and Write. TileDistribution and SpecialType turn those ids into
 * TileWeight and SpecialType objects through PartialHelper on first access and cache them. Both
 * are left out of Newtonsoft JSON output. Write sends only the ids that are non-null, so the
 * resolved objects never reach the wire.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class OffensiveSkills : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private List<string> _tileDistributionIds;
    private string _specialTypeId;

    /// <summary>
    /// Each setter sets its flag even for null, and Read sets a flag only for a field received with
    /// the expected type.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool tileDistributionIds;
      public bool specialTypeId;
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

    public List<string> TileDistributionIds
    {
      get
      {
        return _tileDistributionIds;
      }
      set
      {
        __isset.tileDistributionIds = true;
        this._tileDistributionIds = value;
      }
    }

    public string SpecialTypeId
    {
      get
      {
        return _specialTypeId;
      }
      set
      {
        __isset.specialTypeId = true;
        this._specialTypeId = value;
      }
    }

    private List<TileWeight> _tileDistribution;

    /// <summary>
    /// Resolved in one GetList call using TileDistributionIds as they are at first access. The
    /// cached list is returned afterwards, even if a later Read replaces the ids.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public List<TileWeight> TileDistribution
    {
      get
      {
        if (_tileDistribution == null)
        {
          _tileDistribution = PartialHelper.GetList<TileWeight>(TileDistributionIds);
        }
        return _tileDistribution;
      }
    }

    private SpecialType _specialType;

    /// <summary>
    /// Resolved from SpecialTypeId on the first non-null lookup; a null result is retried on each
    /// get.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public SpecialType SpecialType
    {
      get
      {
        if (_specialType == null)
        {
          _specialType = PartialHelper.GetComponent<SpecialType>(SpecialTypeId);
        }
        return _specialType;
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
            if (field.Type == TType.List)
            {
              // A new list is built and assigned after ReadListEnd, replacing any earlier
              // TileDistributionIds. An empty wire list gives an empty, non-null list.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              TileDistributionIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              SpecialTypeId = iprot.ReadString();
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
      TStruct struc = new TStruct("OffensiveSkills");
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
      if (TileDistributionIds != null)
      {
        field.Name = "tileDistributionIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The declared count is taken from TileDistributionIds.Count before the loop writes each
        // id. Read's loop is driven by that count, so it consumes exactly these strings.
        oprot.WriteListBegin(new TList(TType.String, TileDistributionIds.Count));
        foreach (string _iter4 in TileDistributionIds)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (SpecialTypeId != null)
      {
        field.Name = "specialTypeId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SpecialTypeId);
        oprot.WriteFieldEnd();
      }
      // Stop must follow the last field, because Read's loop ends only on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
