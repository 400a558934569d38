/*
 * Thrift-serializable record holding two string ids, a double weight and an int quantity, where
 * every property setter also raises a matching flag in the public __isset struct. Read consumes
 * fields by numeric ID until a Stop marker and assigns through the properties, so only fields
 * actually received get flagged. Write emits the strings only when non-null but emits weight and
 * quantity every time, then a Stop marker that ends Read's loop. ToString lists only the fields
 * whose flag is raised, and skips null strings too.
 */
namespace Lorrorio.SabersEdge.Data {
  [System.Serializable]
  public class XpPackLootWeight : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase,
      IComponent {
    public XpPackLootWeight() {
    }

    private string _id;

    public string Id {
      get {
        return _id;
      }
      set {
        // Assigning null still raises the flag, which is why ToString checks for null as well.
        __isset.id = true;
        this._id = value;
      }
    }

    private string _xpPackId;

    public string XpPackId {
      get {
        return _xpPackId;
      }
      set {
        __isset.xpPackId = true;
        this._xpPackId = value;
      }
    }

    private double _weight;

    public double Weight {
      get {
        return _weight;
      }
      set {
        __isset.weight = true;
        this._weight = value;
      }
    }

    private int _quantity;

    public int Quantity {
      get {
        return _quantity;
      }
      set {
        __isset.quantity = true;
        this._quantity = value;
      }
    }

    /// <summary>
    /// The flags start false on a new instance and are raised by the property setters; as a public
    /// field, code can also clear them directly.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool id;
      public bool xpPackId;
      public bool weight;
      public bool quantity;
    }

    public Isset __isset;
    /// <summary>
    /// Field IDs 1 to 4 must match the IDs Write uses; a known ID arriving with the wrong wire type
    /// is skipped, leaving that property and its flag as they were (for example, field 3 sent as
    /// I32 leaves Weight at 0 and unflagged).
    /// </summary>
    public void Read(Thrift.Protocol.TProtocol iprot) {
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true) {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID) {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              XpPackId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Double) {
              Weight = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Quantity = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
        // Unknown IDs are skipped, not rejected, so extra fields from another writer do not stop
        // the read.
        default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, skipped or not, to keep the protocol in step.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("XpPackLootWeight");
      oprot.WriteStructBegin(struc);
      // One TField is reused, so name, type and ID are all reset before each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (XpPackId != null) {
        field.Name = "xpPackId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(XpPackId);
        oprot.WriteFieldEnd();
      }
      // Written whatever the flags say, so a fresh instance sends weight 0 and quantity 0 and a
      // reader then sees both as set.
      field.Name = "weight";
      field.Type = Thrift.Protocol.TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Weight);
      oprot.WriteFieldEnd();
      field.Name = "quantity";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Quantity);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// __first decides whether a separator goes before each part; with only Id "a" and Quantity 3
    /// set, the result is "XpPackLootWeight(Id: a, Quantity: 3)".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("XpPackLootWeight(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (XpPackId != null && __isset.xpPackId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XpPackId: ");
        __sb.Append(XpPackId);
      }
      if (__isset.weight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Weight: ");
        __sb.Append(Weight);
      }
      if (__isset.quantity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Quantity: ");
        __sb.Append(Quantity);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
