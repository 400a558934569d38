/*
 * Holds one banner image: an id, a BannerAssetPosition and a sprite name, read and written through
 * Thrift as field ids 1 to 3. Position travels as a 32-bit integer and is cast to and from the
 * enum.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class BannerAsset : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private BannerAssetPosition _position;
    private string _spriteName;

    /// <summary>
    /// Set by the setters, including those Read calls; Write ignores them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool position;
      public bool spriteName;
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

    public BannerAssetPosition Position
    {
      get
      {
        return _position;
      }
      set
      {
        __isset.position = true;
        this._position = value;
      }
    }

    public string SpriteName
    {
      get
      {
        return _spriteName;
      }
      set
      {
        __isset.spriteName = true;
        this._spriteName = value;
      }
    }

    /// <summary>
    /// Wrong-typed or unknown fields are skipped; fields not in the stream keep their old values.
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
            if (field.Type == TType.I32)
            {
              // The cast does not check the range, so an integer with no matching
              // BannerAssetPosition member is kept as it is.
              Position = (BannerAssetPosition)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              SpriteName = iprot.ReadString();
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
    /// Id and SpriteName are dropped when null, but Position is always written; never set, it goes
    /// out as 0, which is IconLeft.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("BannerAsset");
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
      field.Name = "position";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Writes the underlying enum number, so reordering BannerAssetPosition changes what stored
      // banners mean.
      oprot.WriteI32((int)Position);
      oprot.WriteFieldEnd();
      if (SpriteName != null)
      {
        field.Name = "spriteName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SpriteName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
