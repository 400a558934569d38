/*
 * Holds a set of loading-screen cameo portrait paths and tip localization keys as a Thrift struct
 * with fields 1 to 3. On request it picks one entry from either list at random. Setters raise
 * __isset flags, and Read fills the lists through them; Write omits a null Id and null lists. The
 * random pickers share one static generator and return null when a list is absent or empty, so
 * callers must handle null.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class LoadingTips : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private List<string> _cameoPortraitPaths;
    private List<string> _tipLocalizationKeys;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool cameoPortraitPaths;
      public bool tipLocalizationKeys;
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

    public List<string> CameoPortraitPaths
    {
      get
      {
        return _cameoPortraitPaths;
      }
      set
      {
        __isset.cameoPortraitPaths = true;
        this._cameoPortraitPaths = value;
      }
    }

    public List<string> TipLocalizationKeys
    {
      get
      {
        return _tipLocalizationKeys;
      }
      set
      {
        __isset.tipLocalizationKeys = true;
        this._tipLocalizationKeys = value;
      }
    }

    /// <summary>
    /// Shared by all instances and created once together with the class.
    /// </summary>
    private static readonly Random _random = new Random();

    /// <summary>
    /// The path is returned as stored; the result is null when no paths were read or the list is
    /// empty.
    /// </summary>
    public string GetRandomCameoPortraitPath()
    {
      return PickRandom(CameoPortraitPaths);
    }

    /// <summary>
    /// Returns a key, not translated text, and returns null under the same conditions as the
    /// portrait picker.
    /// </summary>
    public string GetRandomTipLocalizationKey()
    {
      return PickRandom(TipLocalizationKeys);
    }

    private static string PickRandom(List<string> values)
    {
      // Next(Count) yields 0 to Count-1, so every result is a valid index; for example, three keys
      // give index 0, 1 or 2. A null list and an empty list both return null.
      return values == null || values.Count == 0 ? null : values[_random.Next(values.Count)];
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
              // Each list is rebuilt from the stream, so a read replaces rather than extends
              // earlier contents. An empty wire list gives an empty, non-null list, which the
              // pickers still treat as having no choice.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              CameoPortraitPaths = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List)
            {
              List<string> _list4 = new List<string>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              TipLocalizationKeys = _list4;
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
      TStruct struc = new TStruct("LoadingTips");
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
      if (CameoPortraitPaths != null)
      {
        field.Name = "cameoPortraitPaths";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The element type and count are written before the strings, with the count taken before
        // iteration.
        oprot.WriteListBegin(new TList(TType.String, CameoPortraitPaths.Count));
        foreach (string _iter7 in CameoPortraitPaths)
        {
          oprot.WriteString(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (TipLocalizationKeys != null)
      {
        field.Name = "tipLocalizationKeys";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, TipLocalizationKeys.Count));
        foreach (string _iter8 in TipLocalizationKeys)
        {
          oprot.WriteString(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // Stop is written even when all three fields were omitted, so the reader's loop always ends.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
