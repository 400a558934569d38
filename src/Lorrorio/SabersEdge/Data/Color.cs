/*
 * Stores an RGBA colour as four integers and converts it to a Unity colour. Read and Write move R,
 * G, B and A over a Thrift stream under field ids 1 to 4, and Write always sends all four.
 * ToUnityColor scales each channel into the float range that UnityEngine.Color takes.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// An RGBA colour as the game data stores it, each channel 0 to 255.
  /// </summary>
  [Serializable]
  public class Color : TAbstractBase, TBase
  {
    /// <summary>
    /// The channel fields default to 0, so a colour with nothing read or assigned is (0, 0, 0, 0),
    /// which ToUnityColor turns into fully transparent black.
    /// </summary>
    private int _r;
    private int _g;
    private int _b;
    private int _a;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool r;
      public bool g;
      public bool b;
      public bool a;
    }

    public int R
    {
      get
      {
        return _r;
      }
      set
      {
        // Each setter raises its flag whatever the value; no range check happens on assignment.
        __isset.r = true;
        this._r = value;
      }
    }

    public int G
    {
      get
      {
        return _g;
      }
      set
      {
        __isset.g = true;
        this._g = value;
      }
    }

    public int B
    {
      get
      {
        return _b;
      }
      set
      {
        __isset.b = true;
        this._b = value;
      }
    }

    public int A
    {
      get
      {
        return _a;
      }
      set
      {
        __isset.a = true;
        this._a = value;
      }
    }

    public UnityEngine.Color ToUnityColor()
    {
      // The f suffix makes this float division; plain 255 would give integer division and turn
      // every channel below 255 into 0. For example, 255 gives 1.0 and 128 gives about 0.502. No
      // clamping happens here, so 510 would become 2.0.
      return new UnityEngine.Color(R / 255f, G / 255f, B / 255f, A / 255f);
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Field ids 1 to 4 map to R, G, B and A in that order. Other ids, or a channel sent with a
        // non-I32 type, are skipped and leave that channel unchanged.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32)
            {
              R = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32)
            {
              G = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              B = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              A = iprot.ReadI32();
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
      TStruct struc = new TStruct("Color");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // All four channels are written unconditionally, including ones never set, so a receiver
      // always gets a full colour.
      field.Name = "r";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(R);
      oprot.WriteFieldEnd();
      field.Name = "g";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(G);
      oprot.WriteFieldEnd();
      field.Name = "b";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(B);
      oprot.WriteFieldEnd();
      field.Name = "a";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(A);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
