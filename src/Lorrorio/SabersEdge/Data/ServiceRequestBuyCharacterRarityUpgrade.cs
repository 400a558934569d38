/*
 * Wraps a single character id in a request that is serialized to and from Thrift as field 1, of
 * type I32. Setting Character_id, directly or through Read, sets __isset.character_id, and
 * ToString uses that flag to decide whether to print the id.
 */
using System;
using System.Text;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class ServiceRequestBuyCharacterRarityUpgrade : ServiceRequestBase, TBase
  {
    private int _character_id;

    [Serializable]
    public struct Isset {
      public bool character_id;
    }

    public Isset __isset;

    public ServiceRequestBuyCharacterRarityUpgrade() {
    }

    public int Character_id {
      get {
        return _character_id;
      }
      set {
        __isset.character_id = true;
        this._character_id = value;
      }
    }

    /// <summary>
    /// Reads one field at a time until Stop. Any id other than 1, or id 1 with a non-I32 type, is
    /// skipped; in that case the id keeps its previous value and the flag is not set.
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
              if (field.Type == TType.I32) {
                Character_id = iprot.ReadI32();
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
      TStruct struc = new TStruct("ServiceRequestBuyCharacterRarityUpgrade");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "character_id";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Written unconditionally, so an instance that was never given an id sends 0.
      oprot.WriteI32(Character_id);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestBuyCharacterRarityUpgrade(");
      bool __first = true;
      // Printing depends on the flag, not the value. An explicitly set 0 prints as "Character_id:
      // 0", while an unset id gives empty parentheses.
      if (__isset.character_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Character_id: ");
        __sb.Append(Character_id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
