/*
 * Holds the level and rank curves as Thrift-serializable data and answers lookups on them. Read
 * fills Id and the two int lists from a protocol stream, and Write emits them again under the same
 * field ids 1 to 3. The per-level and per-rank getters hand a list and a number to
 * SkillHelper.GetValueForLevel, and GetTotalReputationForRank builds on the per-rank getter. Each
 * property setter also raises its flag in __isset, so values read from a stream count as set.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// The level and rank curves (DesignConfiguration.bin.txt). XpForNextLevel[level - 1] is the xp a character of
  /// that level needs for the next one; ReputationPointsForRank[rank - 1] the reputation that rank takes over the one
  /// before it (0 for rank 1). Levels and ranks past the lists repeat their last value.
  /// </summary>
  [Serializable]
  public class DesignConfiguration : TAbstractBase, TBase
  {
    private string _id;
    private List<int> _xpForNextLevel;
    private List<int> _reputationPointsForRank;

    /// <summary>
    /// Records which fields have been assigned through their setters. Read sets these flags by way
    /// of the setters, but Write picks what to emit by null checks and never looks at them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool xpForNextLevel;
      public bool reputationPointsForRank;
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

    public List<int> XpForNextLevel
    {
      get
      {
        return _xpForNextLevel;
      }
      set
      {
        __isset.xpForNextLevel = true;
        this._xpForNextLevel = value;
      }
    }

    public List<int> ReputationPointsForRank
    {
      get
      {
        return _reputationPointsForRank;
      }
      set
      {
        __isset.reputationPointsForRank = true;
        this._reputationPointsForRank = value;
      }
    }

    /// <summary>
    /// Passes the xp list to SkillHelper.GetValueForLevel as it stands, including when
    /// XpForNextLevel is null because nothing was read or assigned.
    /// </summary>
    public int GetXpForNextLevel(int level)
    {
      return SkillHelper.GetValueForLevel(XpForNextLevel, level);
    }

    public int GetRequiredReputationPointsForRank(int rank)
    {
      return SkillHelper.GetValueForLevel(ReputationPointsForRank, rank);
    }

    /// <summary>
    /// The reputation a player holds on reaching the rank: the sum of the points of every rank up to it.
    /// </summary>
    public int GetTotalReputationForRank(int rank)
    {
      // Sums the per-rank lookups from rank 1 through the given rank. If ranks 1, 2 and 3 look up
      // 0, 100 and 250, rank 3 returns 350. A rank below 1 skips the loop and returns 0. Each step
      // does its own lookup, so the cost grows linearly with rank.
      int total = 0;
      for (int r = 1; r <= rank; ++r)
      {
        total += GetRequiredReputationPointsForRank(r);
      }
      return total;
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads fields until the Stop marker. Unknown field ids, and known ids whose wire type
      // doesn't match, are skipped so the stream stays aligned for the next field.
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
              // The list is built in full and only then assigned. The property and its isset flag
              // therefore change only after every element has been read.
              List<int> _list1 = new List<int>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              XpForNextLevel = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List)
            {
              List<int> _list4 = new List<int>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              ReputationPointsForRank = _list4;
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
      TStruct struc = new TStruct("DesignConfiguration");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field, and each block resets its name, type and id
      // before writing.
      TField field = new TField();
      // Reference fields are written only when non-null. A null id or list is absent from the
      // output, and Read on the other side leaves that property unset.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (XpForNextLevel != null)
      {
        field.Name = "xpForNextLevel";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, XpForNextLevel.Count));
        foreach (int _iter7 in XpForNextLevel)
        {
          oprot.WriteI32(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (ReputationPointsForRank != null)
      {
        field.Name = "reputationPointsForRank";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, ReputationPointsForRank.Count));
        foreach (int _iter8 in ReputationPointsForRank)
        {
          oprot.WriteI32(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
