/*
 * Holds a grid's id, seed and face configuration ids as a Thrift struct with field ids 1 to 3. It
 * turns those ids into GridFaceConfiguration objects the first time they are asked for. Each
 * property setter also raises its __isset flag, and Read assigns through the setters, so every
 * parsed field ends up flagged. Read and Write must agree on the id and wire type of each field,
 * and Write emits the fields in id order.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class GridConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _seed;
    private List<string> _faceConfigurationIds;

    /// <summary>
    /// Raised by each setter, including during Read. Write in this class does not consult these
    /// flags and decides by null checks instead.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool seed;
      public bool faceConfigurationIds;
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

    public int Seed
    {
      get
      {
        return _seed;
      }
      set
      {
        __isset.seed = true;
        this._seed = value;
      }
    }

    public List<string> FaceConfigurationIds
    {
      get
      {
        return _faceConfigurationIds;
      }
      set
      {
        __isset.faceConfigurationIds = true;
        this._faceConfigurationIds = value;
      }
    }

    /// <summary>
    /// Cache behind FaceConfigurations; null means the ids have not been resolved yet.
    /// </summary>
    private List<GridFaceConfiguration> _faceConfigurations;

    /// <summary>
    /// Excluded from JSON, so only FaceConfigurationIds is stored there, and the objects are looked
    /// up from the ids by the getter.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public List<GridFaceConfiguration> FaceConfigurations
    {
      get
      {
        // Resolved once and then kept, so assigning new FaceConfigurationIds later leaves this
        // cache unchanged. Setting FaceConfigurations to null makes the next read look the ids up
        // again.
        if (_faceConfigurations == null)
        {
          _faceConfigurations = PartialHelper.GetList<GridFaceConfiguration>(FaceConfigurationIds);
        }
        return _faceConfigurations;
      }
      set
      {
        _faceConfigurations = value;
      }
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields arrive in any order until a Stop marker. A known id with an unexpected wire type,
        // or an unknown id, is skipped so the stream stays aligned.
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
              Seed = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List)
            {
              // A fresh list replaces any ids already held rather than adding to them.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              FaceConfigurationIds = _list1;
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
      TStruct struc = new TStruct("GridConfiguration");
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
      // Seed is written even when it was never set, so it goes out as 0 and a reader then sees
      // __isset.seed as true.
      field.Name = "seed";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Seed);
      oprot.WriteFieldEnd();
      if (FaceConfigurationIds != null)
      {
        field.Name = "faceConfigurationIds";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, FaceConfigurationIds.Count));
        foreach (string _iter4 in FaceConfigurationIds)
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
