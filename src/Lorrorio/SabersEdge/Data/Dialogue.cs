/*
 * Describes one dialogue set: its own id plus three lists of element ids named start, battle and
 * end. Read and Write carry the id and the three string lists through a Thrift protocol under
 * field ids 1 to 4. The StartDialogue, BattleDialogue and EndDialogue getters turn their id list
 * into DialogueElement objects through PartialHelper.GetList on first access and keep the result.
 * Those resolved lists are excluded from JSON and are never written by Write.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Dialogue : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private List<string> _startDialogueIds;
    private List<string> _battleDialogueIds;
    private List<string> _endDialogueIds;

    /// <summary>
    /// Set through the property setters, including during Read. Write ignores these flags and
    /// decides by null checks instead.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool startDialogueIds;
      public bool battleDialogueIds;
      public bool endDialogueIds;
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

    public List<string> StartDialogueIds
    {
      get
      {
        return _startDialogueIds;
      }
      set
      {
        __isset.startDialogueIds = true;
        this._startDialogueIds = value;
      }
    }

    public List<string> BattleDialogueIds
    {
      get
      {
        return _battleDialogueIds;
      }
      set
      {
        __isset.battleDialogueIds = true;
        this._battleDialogueIds = value;
      }
    }

    public List<string> EndDialogueIds
    {
      get
      {
        return _endDialogueIds;
      }
      set
      {
        __isset.endDialogueIds = true;
        this._endDialogueIds = value;
      }
    }

    /// <summary>
    /// Cache for StartDialogue, which stays null until the first read. Once filled, it is not
    /// rebuilt, so assigning StartDialogueIds later does not change what StartDialogue returns.
    /// </summary>
    private List<DialogueElement> _startDialogue;

    [Newtonsoft.Json.JsonIgnore]
    public List<DialogueElement> StartDialogue
    {
      get
      {
        // A null result from GetList leaves the cache null, so the lookup is tried again on every
        // access until it yields a list.
        if (_startDialogue == null)
        {
          _startDialogue = PartialHelper.GetList<DialogueElement>(StartDialogueIds);
        }
        return _startDialogue;
      }
    }

    /// <summary>
    /// Same lazy pattern as StartDialogue, over BattleDialogueIds.
    /// </summary>
    private List<DialogueElement> _battleDialogue;

    [Newtonsoft.Json.JsonIgnore]
    public List<DialogueElement> BattleDialogue
    {
      get
      {
        if (_battleDialogue == null)
        {
          _battleDialogue = PartialHelper.GetList<DialogueElement>(BattleDialogueIds);
        }
        return _battleDialogue;
      }
    }

    /// <summary>
    /// Same lazy pattern as StartDialogue, over EndDialogueIds.
    /// </summary>
    private List<DialogueElement> _endDialogue;

    [Newtonsoft.Json.JsonIgnore]
    public List<DialogueElement> EndDialogue
    {
      get
      {
        if (_endDialogue == null)
        {
          _endDialogue = PartialHelper.GetList<DialogueElement>(EndDialogueIds);
        }
        return _endDialogue;
      }
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Same reading loop as the other data types here. Unknown ids and mismatched wire types are
      // skipped, so extra fields in a stream don't stop parsing.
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
              // Strings are added in wire order, so the order in the stream becomes the order of
              // StartDialogueIds.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              StartDialogueIds = _list1;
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
              BattleDialogueIds = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              List<string> _list7 = new List<string>();
              TList _l8 = iprot.ReadListBegin();
              for (int _i9 = 0; _i9 < _l8.Count; ++_i9)
              {
                _list7.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              EndDialogueIds = _list7;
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
      TStruct struc = new TStruct("Dialogue");
      oprot.WriteStructBegin(struc);
      // The TField is reused for each field. Only a non-null id and non-null lists are written.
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
      if (StartDialogueIds != null)
      {
        field.Name = "startDialogueIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The list header carries the element type String and the current Count, and that count
        // must match the number of strings written after it.
        oprot.WriteListBegin(new TList(TType.String, StartDialogueIds.Count));
        foreach (string _iter10 in StartDialogueIds)
        {
          oprot.WriteString(_iter10);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (BattleDialogueIds != null)
      {
        field.Name = "battleDialogueIds";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, BattleDialogueIds.Count));
        foreach (string _iter11 in BattleDialogueIds)
        {
          oprot.WriteString(_iter11);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (EndDialogueIds != null)
      {
        field.Name = "endDialogueIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, EndDialogueIds.Count));
        foreach (string _iter12 in EndDialogueIds)
        {
          oprot.WriteString(_iter12);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
