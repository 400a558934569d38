/*
 * Holds camera-focus data: an id, a local position and a local rotation stored as lists of
 * doubles, and three bool flags. Read and Write move these through Thrift. LocalPosition and
 * LocalRotation turn the lists into UnityEngine.Vector3 values through ToVector. A new vector is
 * built from the current list on every get, so changes to a list show up in the next read of the
 * property.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class FocusCameraType : TAbstractBase, TBase, IComponent
  {
    private string _id;
    /// <summary>
    /// Read as x, y, z by ToVector. Entries after the third are ignored, and a list shorter than
    /// three yields a zero vector.
    /// </summary>
    private List<double> _localPositionXYZ;
    private List<double> _localRotationXYZ;
    private bool _hasSingleTarget;
    private bool _isAttack;
    private bool _followsCharacter;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool localPositionXYZ;
      public bool localRotationXYZ;
      public bool hasSingleTarget;
      public bool isAttack;
      public bool followsCharacter;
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

    public List<double> LocalPositionXYZ
    {
      get
      {
        return _localPositionXYZ;
      }
      set
      {
        __isset.localPositionXYZ = true;
        this._localPositionXYZ = value;
      }
    }

    public List<double> LocalRotationXYZ
    {
      get
      {
        return _localRotationXYZ;
      }
      set
      {
        __isset.localRotationXYZ = true;
        this._localRotationXYZ = value;
      }
    }

    public bool HasSingleTarget
    {
      get
      {
        return _hasSingleTarget;
      }
      set
      {
        __isset.hasSingleTarget = true;
        this._hasSingleTarget = value;
      }
    }

    public bool IsAttack
    {
      get
      {
        return _isAttack;
      }
      set
      {
        __isset.isAttack = true;
        this._isAttack = value;
      }
    }

    public bool FollowsCharacter
    {
      get
      {
        return _followsCharacter;
      }
      set
      {
        __isset.followsCharacter = true;
        this._followsCharacter = value;
      }
    }

    /// <summary>
    /// Not cached; each get converts whatever list LocalPositionXYZ holds at that moment.
    /// </summary>
    public UnityEngine.Vector3 LocalPosition
    {
      get
      {
        return ToVector(LocalPositionXYZ);
      }
    }

    public UnityEngine.Vector3 LocalRotation
    {
      get
      {
        return ToVector(LocalRotationXYZ);
      }
    }

    /// <summary>
    /// Returns Vector3.zero for a null list or one with fewer than three entries. Otherwise it
    /// casts the first three doubles to float. For example, [1.5, 2, -3, 9] gives (1.5, 2, -3),
    /// while [1, 2] gives (0, 0, 0) rather than a partial vector.
    /// </summary>
    private static UnityEngine.Vector3 ToVector(List<double> xyz)
    {
      return xyz == null || xyz.Count < 3 ? UnityEngine.Vector3.zero : new UnityEngine.Vector3((float)xyz[0], (float)xyz[1], (float)xyz[2]);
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
            // The list is built in a fresh local and assigned only after ReadListEnd. The property
            // and its isset flag therefore change only once the whole list has been read. The
            // element count comes from the list header.
            if (field.Type == TType.List)
            {
              List<double> _list1 = new List<double>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadDouble());
              }
              iprot.ReadListEnd();
              LocalPositionXYZ = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List)
            {
              // Same pattern as field 2, applied to the rotation list.
              List<double> _list4 = new List<double>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadDouble());
              }
              iprot.ReadListEnd();
              LocalRotationXYZ = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool)
            {
              HasSingleTarget = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool)
            {
              IsAttack = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool)
            {
              FollowsCharacter = iprot.ReadBool();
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
    /// The two lists are written only when non-null. An empty list is written with count 0 and
    /// reads back as an empty list, which ToVector maps to zero. The three bools are always
    /// written, with false for any that were never set.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("FocusCameraType");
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
      if (LocalPositionXYZ != null)
      {
        field.Name = "localPositionXYZ";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The header declares Double elements and the list's current count, which is exactly how
        // many doubles Read's loop then consumes.
        oprot.WriteListBegin(new TList(TType.Double, LocalPositionXYZ.Count));
        foreach (double _iter7 in LocalPositionXYZ)
        {
          oprot.WriteDouble(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (LocalRotationXYZ != null)
      {
        field.Name = "localRotationXYZ";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Double, LocalRotationXYZ.Count));
        foreach (double _iter8 in LocalRotationXYZ)
        {
          oprot.WriteDouble(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      field.Name = "hasSingleTarget";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(HasSingleTarget);
      oprot.WriteFieldEnd();
      field.Name = "isAttack";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsAttack);
      oprot.WriteFieldEnd();
      field.Name = "followsCharacter";
      field.Type = TType.Bool;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(FollowsCharacter);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
