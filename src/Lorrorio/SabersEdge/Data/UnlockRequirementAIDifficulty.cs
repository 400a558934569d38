/*
 * Binds an encounter to an AI difficulty by id and serializes those ids with Thrift. Id,
 * EncounterId and AiDifficultyId are the only data read and written, and each setter raises its
 * __isset flag. The Encounter and AIDifficulty properties look up their objects from those ids
 * through PartialHelper on first access and cache them.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Describes an Ai Difficulty that will be used for a certain Encounter 
  /// </summary>
  [Serializable]
  public class UnlockRequirementAIDifficulty : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Cache for the Encounter property; never serialized.
    /// </summary>
    private Encounter _encounter;
    /// <summary>
    /// Cache for the AIDifficulty property; never serialized.
    /// </summary>
    private AIDifficulty _aiDifficulty;
    private string _id;
    private string _encounterId;
    private string _aiDifficultyId;
    
    /// <summary>
    /// UnlockRequirementAIDifficulty Id
    /// </summary>
    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        _id = value;
      }
    }
    public string EncounterId
    {
      get
      {
        return _encounterId;
      }
      set
      {
        __isset.encounterId = true;
        _encounterId = value;
      }
    }
    public string AiDifficultyId
    {
      get
      {
        return _aiDifficultyId;
      }
      set
      {
        __isset.aiDifficultyId = true;
        _aiDifficultyId = value;
      }
    }

    /// <summary>
    /// Resolved from EncounterId on first get. The lookup is retried on every get while it returns
    /// null, and the result is kept once found; nothing in this class resets it.
    /// </summary>
    public Encounter Encounter
    {
      get
      {
        if (_encounter == null)
        {
          _encounter = PartialHelper.GetComponent<Encounter>(EncounterId);
        }
        return _encounter;
      }
    }

    /// <summary>
    /// Same lazy rule as Encounter, using AiDifficultyId and the AIDifficulty type.
    /// </summary>
    public AIDifficulty AIDifficulty
    {
      get
      {
        if (_aiDifficulty == null)
        {
          _aiDifficulty = PartialHelper.GetComponent<AIDifficulty>(AiDifficultyId);
        }
        return _aiDifficulty;
      }
    }

    /// <summary>
    /// Flags are set by the setters, including during Read; ToString checks them and Write does
    /// not.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool encounterId;
      public bool aiDifficultyId;
    }

    /// <summary>
    /// Reads three string fields with ids 1 to 3. Any other id, or a wrong wire type, is skipped.
    /// Assigning through the setters flags each field present.
    /// </summary>
    public void Read (TProtocol iprot)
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
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              EncounterId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              AiDifficultyId = iprot.ReadString();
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

    /// <summary>
    /// Writes each id in id order only when it is non-null, then the Stop marker that Read needs to
    /// end its loop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UnlockRequirementAIDifficulty");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (EncounterId != null) {
        field.Name = "encounterId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EncounterId);
        oprot.WriteFieldEnd();
      }
      if (AiDifficultyId != null) {
        field.Name = "aiDifficultyId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AiDifficultyId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints a field only when it is flagged and non-null. With nothing set it yields
    /// UnlockRequirementAIDifficulty().
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UnlockRequirementAIDifficulty(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (EncounterId != null && __isset.encounterId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterId: ");
        __sb.Append(EncounterId);
      }
      if (AiDifficultyId != null && __isset.aiDifficultyId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AiDifficultyId: ");
        __sb.Append(AiDifficultyId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
