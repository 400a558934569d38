/*
 * Sends a bounty id as the only field of a Thrift struct. The setter flags __isset.bounty_id. Read
 * fills the id when field 1 arrives as a string, and Write skips the field when the id is null.
 */
using System;
using System.Text;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class ServiceRequestClaimDailyBountyReward : ServiceRequestBase, TBase
  {
    private string _bounty_id;

    [Serializable]
    public struct Isset {
      public bool bounty_id;
    }

    public Isset __isset;

    public ServiceRequestClaimDailyBountyReward() {
    }

    public string Bounty_id {
      get {
        return _bounty_id;
      }
      set {
        __isset.bounty_id = true;
        this._bounty_id = value;
      }
    }

    /// <summary>
    /// Any other field id, or field 1 with a non-string type, is skipped without error, and the
    /// bounty id stays as it was.
    /// </summary>
    public void Read (TProtocol iprot) {
      {
        iprot.ReadStructBegin();
        while (true)
        {
          TField field = iprot.ReadFieldBegin();
          if (field.Type == TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == TType.String) {
                Bounty_id = iprot.ReadString();
              } else { 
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
    }

    /// <summary>
    /// For a null bounty id, the output is only the struct begin, a stop field and the struct end.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestClaimDailyBountyReward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Bounty_id != null) {
        field.Name = "bounty_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Bounty_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestClaimDailyBountyReward(");
      bool __first = true;
      // Both checks matter here: assigning null explicitly sets the flag, but the null value
      // itself is not printed.
      if (Bounty_id != null && __isset.bounty_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bounty_id: ");
        __sb.Append(Bounty_id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
