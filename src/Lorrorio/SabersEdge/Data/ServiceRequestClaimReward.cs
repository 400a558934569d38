/*
 * Carries one reward id string for a claim-reward request, encoded as Thrift field 1. Read and
 * Write mirror each other on that single field. The setter's __isset flag controls whether
 * ToString shows the value.
 */
using System;
using System.Text;
using Thrift.Protocol;
using Thrift.Transport;


namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class ServiceRequestClaimReward : ServiceRequestBase, TBase
  {
    private string _reward_id;

    [Serializable]
    public struct Isset {
      public bool reward_id;
    }

    public Isset __isset;

    public ServiceRequestClaimReward() {
    }

    public string Reward_id {
      get {
        return _reward_id;
      }
      set {
        __isset.reward_id = true;
        this._reward_id = value;
      }
    }

    /// <summary>
    /// Reads until the Stop field. Anything other than a string field with id 1 is skipped, so the
    /// reward id keeps its earlier value.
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
                Reward_id = iprot.ReadString();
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestClaimReward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null reward id is not written, so the stream then contains no field 1 at all rather than
      // an empty string.
      if (Reward_id != null) {
        field.Name = "reward_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Reward_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestClaimReward(");
      bool __first = true;
      // With nothing set, the text is just "ServiceRequestClaimReward()".
      if (Reward_id != null && __isset.reward_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Reward_id: ");
        __sb.Append(Reward_id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
