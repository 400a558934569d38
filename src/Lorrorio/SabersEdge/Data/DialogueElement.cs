/*
 * A Thrift-serializable dialogue record that holds four strings and a DialogueSide enum, with one
 * set-flag per field in __isset. Each property setter raises its flag. Read fills fields through
 * those setters, so the flags track what arrived on the wire. Write picks fields by null checks
 * instead of flags and always emits side. ToString prints a string only when it is both flagged
 * and non-null, and prints Side whenever its flag is set.
 */
namespace Lorrorio.SabersEdge.Data
{
  [global::System.Serializable]
  public class DialogueElement : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent
  {
    private string _id;
    private string _localizationKey;
    private string _character;
    private string _characterAltNameLocId;
    private DialogueSide _side;

    public DialogueElement() {
    }

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        // The flag is raised even when value is null, and no shown code ever clears it.
        __isset.id = true;
        this._id = value;
      }
    }

    public string LocalizationKey
    {
      get
      {
        return _localizationKey;
      }
      set
      {
        __isset.localizationKey = true;
        this._localizationKey = value;
      }
    }

    public string Character
    {
      get
      {
        return _character;
      }
      set
      {
        __isset.character = true;
        this._character = value;
      }
    }

    public string CharacterAltNameLocId
    {
      get
      {
        return _characterAltNameLocId;
      }
      set
      {
        __isset.characterAltNameLocId = true;
        this._characterAltNameLocId = value;
      }
    }

    public DialogueSide Side
    {
      get
      {
        return _side;
      }
      set
      {
        __isset.side = true;
        this._side = value;
      }
    }


    /// <summary>
    /// Public and mutable, so callers can change flags without touching values; ToString trusts
    /// them, but Write ignores them.
    /// </summary>
    public Isset __isset;
    [global::System.Serializable]
    public struct Isset {
      public bool id;
      public bool localizationKey;
      public bool character;
      public bool characterAltNameLocId;
      public bool side;
    }

    /// <summary>
    /// Consumes fields until the Stop marker, so wire order does not matter and the case order in
    /// the switch is irrelevant. A repeated field ID overwrites the earlier value. A known ID with
    /// the wrong wire type is skipped, leaving that field's value and flag as they were.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              LocalizationKey = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Character = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              CharacterAltNameLocId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The enum cast does not range-check, so any 32-bit integer is accepted as a Side.
              Side = (DialogueSide)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, which lets data written with extra fields still load.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits fields in ID order 1 to 5. One TField instance is reused, with Name, Type and ID
    /// overwritten before each WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DialogueElement");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null string is omitted entirely, so after a round trip that property stays null and its
      // flag stays false.
      if (Id != null) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (LocalizationKey != null) {
        field.Name = "localizationKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationKey);
        oprot.WriteFieldEnd();
      }
      if (Character != null) {
        field.Name = "character";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Character);
        oprot.WriteFieldEnd();
      }
      // Side has no null or flag check, so it is written even if never assigned, and Read then
      // marks it as set.
      field.Name = "side";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Side);
      oprot.WriteFieldEnd();
      if (CharacterAltNameLocId != null) {
        field.Name = "characterAltNameLocId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterAltNameLocId);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the read loop on the other side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// __first suppresses the separator before the first printed field; if only Character "x" and
    /// Side are set, the result is "DialogueElement(Character: x, Side: …)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("DialogueElement(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (LocalizationKey != null && __isset.localizationKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationKey: ");
        __sb.Append(LocalizationKey);
      }
      if (Character != null && __isset.character) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Character: ");
        __sb.Append(Character);
      }
      if (CharacterAltNameLocId != null && __isset.characterAltNameLocId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterAltNameLocId: ");
        __sb.Append(CharacterAltNameLocId);
      }
      // Side is a value type, so it can never be null and only its flag is checked.
      if (__isset.side) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Side: ");
        __sb.Append(Side);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
