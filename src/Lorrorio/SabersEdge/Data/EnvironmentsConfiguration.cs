/*
 * Names the BRDF textures used for the crew and prefight scenes under a configuration ID and moves
 * them through a Thrift protocol. Setters record presence in __isset, and Read assigns through
 * those setters. Write includes each of the three string fields only when it is non-null, so every
 * field is optional on the wire.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class EnvironmentsConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _crewBRDFTexture;
    private string _prefightBRDFTexture;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool crewBRDFTexture;
      public bool prefightBRDFTexture;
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

    public string CrewBRDFTexture
    {
      get
      {
        return _crewBRDFTexture;
      }
      set
      {
        __isset.crewBRDFTexture = true;
        this._crewBRDFTexture = value;
      }
    }

    public string PrefightBRDFTexture
    {
      get
      {
        return _prefightBRDFTexture;
      }
      set
      {
        __isset.prefightBRDFTexture = true;
        this._prefightBRDFTexture = value;
      }
    }

    /// <summary>
    /// Loops until the Stop field. IDs 1 to 3 are read only when their wire type is string;
    /// anything else, including unknown IDs, is skipped.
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
              // Fields absent from the input are not reset, so reading into a reused instance
              // keeps its earlier values for them.
              Id = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String)
            {
              CrewBRDFTexture = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              PrefightBRDFTexture = iprot.ReadString();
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
    /// The struct name is passed for protocols that record it; the binary protocol ignores it.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("EnvironmentsConfiguration");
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
      // The field ID must match the case in Read (2 here), or the value is skipped on the way
      // back.
      if (CrewBRDFTexture != null)
      {
        field.Name = "crewBRDFTexture";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CrewBRDFTexture);
        oprot.WriteFieldEnd();
      }
      if (PrefightBRDFTexture != null)
      {
        field.Name = "prefightBRDFTexture";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PrefightBRDFTexture);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
