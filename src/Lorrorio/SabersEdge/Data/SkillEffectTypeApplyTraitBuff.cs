/*
 * Puts a buff on a character as a trait: BuffId selects the buff and OnSelf selects who receives
 * it. Skill hooks from SkillEffectTypeBase lead into ApplyBuff, which builds a new Buff from the
 * lazily looked-up BuffData and hands it to the receiver's BuffHandler. The four data fields are
 * read from and written to a Thrift protocol. Each property setter flags its field in __isset, and
 * ToString uses those flags to decide what to print.
 */
namespace Lorrorio.SabersEdge.Data { 
  using System;
  using System.Text;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Transport;

  [Serializable]
  public class SkillEffectTypeApplyTraitBuff : SkillEffectTypeBase, TBase, IComponent, ISkillEffectType {

    /// <summary>
    /// Filled on the first read of BuffData. Nothing here clears it, so a later change to BuffId
    /// keeps returning the buff that was looked up first.
    /// </summary>
    private BuffData _buffData;
    private string _id;
    public string Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    private string _descLocKey;
    public string DescLocKey {
      get {
        return _descLocKey;
      }
      set {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    private string _buffId;
    public string BuffId {
      get {
        return _buffId;
      }
      set {
        __isset.buffId = true;
        this._buffId = value;
      }
    }

    private bool _onSelf;
    public bool OnSelf {
      get {
        return _onSelf;
      }
      set {
        __isset.onSelf = true;
        this._onSelf = value;
      }
    }


    /// <summary>
    /// Records which properties were assigned through their setters, including assignments made by
    /// Read. Assigning null still sets the flag, and no code here clears a flag.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool descLocKey;
      public bool buffId;
      public bool onSelf;
    }

    /// <summary>
    /// Looks up the buff definition by BuffId on first access and reuses it afterward. If the
    /// lookup yields null, the field stays null and the next access tries again.
    /// </summary>
    public BuffData BuffData {
      get {
        if (_buffData == null) {
          _buffData = PartialHelper.GetComponent<BuffData>(BuffId);
        }
        return _buffData;
      }
    }

    public SkillEffectTypeApplyTraitBuff() {
    }

    /// <summary>
    /// At game start the buff is applied without the action text that DefaultBehavior shows. All
    /// other hooks of the base class reach DefaultBehavior and so get both the buff and the text.
    /// </summary>
    public override void OnGameStart(Lorrorio.SabersEdge.Skills.GameStartInfos infos, CharacterComponent target)
    {
      ApplyBuff(infos.Character, target, infos.Level);
    }

    protected override void DefaultBehavior(Lorrorio.SabersEdge.Skills.BaseSkillInfos infos, CharacterComponent target)
    {
      ApplyBuff(infos.Character, target, infos.Level);
      // The text appears over the same character that received the buff.
      SkillHelper.ShowTraitActionText(OnSelf ? infos.Character : target, SkillName, true);
    }

    private void ApplyBuff(CharacterComponent character, CharacterComponent target, int level)
    {
      // OnSelf picks the skill's own character instead of the passed target.
      var finalTarget = OnSelf ? character : target;
      // A new Buff is built on every call, so repeated triggers hand separate instances to
      // ApplyTrait.
      var buff = new Buff(BuffData);
      buff.Init(finalTarget, level);
      finalTarget.BuffHandler.ApplyTrait(finalTarget, buff);
    }

    public override string GetDescription(string localizedTargeting, int level)
    {
      // A missing or empty key gives an empty description without calling the localization lookup.
      if (string.IsNullOrEmpty(DescLocKey))
        return string.Empty;
      // The localized pattern receives the targeting text as {0} and the buff's display name as
      // {1}. The name is empty when the buff has no BuffInfo.
      return string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey),
                           localizedTargeting,
                           BuffData.BuffInfo == null ? string.Empty : BuffData.BuffInfo.GetName());
      
    }
    /// <summary>
    /// The description does not depend on level, so this returns the same text as GetDescription.
    /// fromLevel is not used.
    /// </summary>
    public override string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel)
    {
      return GetDescription(localizedTargeting, toLevel);
    }

    /// <summary>
    /// Reads fields until the Stop marker, matching on field ID rather than on order. Unknown IDs
    /// and fields with an unexpected wire type are skipped. Assigning through the properties sets
    /// the __isset flags.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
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
          // ID 3 is descLocKey and ID 2 is buffId, the same numbering Write uses, even though the
          // cases are listed out of order.
          case 3:
            if (field.Type == TType.String) {
              DescLocKey = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              BuffId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              OnSelf = iprot.ReadBool();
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkillEffectTypeApplyTraitBuff");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Null strings are left out of the output. OnSelf is written every time, so reading the
      // result back always marks onSelf as set.
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (BuffId != null) {
        field.Name = "buffId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuffId);
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null) {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      field.Name = "onSelf";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(OnSelf);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillEffectTypeApplyTraitBuff(");
      bool __first = true;
      // A field appears only when its flag is set and, for strings, its value is non-null. With
      // nothing set, the output is just the type name in parentheses.
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (DescLocKey != null && __isset.descLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DescLocKey: ");
        __sb.Append(DescLocKey);
      }
      if (BuffId != null && __isset.buffId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffId: ");
        __sb.Append(BuffId);
      }
      if (__isset.onSelf) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OnSelf: ");
        __sb.Append(OnSelf);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// Explicit interface member that forwards to the SkillName property of the base class.
    /// </summary>
    string ISkillEffectType.SkillName {
      get { return SkillName; }
      set { SkillName = value; }
    }

  }

}
