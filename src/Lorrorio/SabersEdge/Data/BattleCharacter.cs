/*
 * Groups one battle character's stats with its melee weapon, ranged weapon and wearable, each kept
 * as a nested Thrift struct. Read creates a fresh child object for each struct field it finds and
 * hands the stream to that child's own Read. Write emits only the non-null slots, calling each
 * child's Write. ToString lists the slots that are both flagged and non-null.
 */
using System;
using System.Text;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Character stats and equiped gears for one character in battle
    /// </summary>
    [Serializable]
	public class BattleCharacter : TAbstractBase, TBase
	{
        /// <summary>
        /// Each slot is null until it is assigned or read, and any slot may stay null.
        /// </summary>
        private CharacterItem _stats;
        private GearItem _meleeWeapon;
        private GearItem _rangedWeapon;
        private GearItem _wearable;

		public CharacterItem Stats
		{
			get
			{
				return _stats;
			}
			set
			{
				__isset.stats = true;
				this._stats = value;
			}
		}

		public GearItem MeleeWeapon
		{
			get
			{
				return _meleeWeapon;
			}
			set
			{
				__isset.meleeWeapon = true;
				this._meleeWeapon = value;
			}
		}

		public GearItem RangedWeapon
		{
			get
			{
				return _rangedWeapon;
			}
			set
			{
				__isset.rangedWeapon = true;
				this._rangedWeapon = value;
			}
		}

		public GearItem Wearable
		{
			get
			{
				return _wearable;
			}
			set
			{
				__isset.wearable = true;
				this._wearable = value;
			}
		}

		[System.Serializable]
		public struct Isset {
			public bool stats;
			public bool meleeWeapon;
			public bool rangedWeapon;
			public bool wearable;
		}

        public Isset __isset;

        /// <summary>
        /// Loops over fields until Stop. Skips any unknown ID and any field whose wire type is not
        /// Struct, leaving that slot untouched.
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
						if (field.Type == TType.Struct) {
							// The new object is assigned through the property before it is filled,
							// so the flag is raised and any earlier instance is replaced rather
							// than merged. If the nested Read throws, Stats already refers to the
							// partly filled object.
							Stats = new CharacterItem();
							Stats.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.Struct) {
							MeleeWeapon = new GearItem();
							MeleeWeapon.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.Struct) {
							RangedWeapon = new GearItem();
							RangedWeapon.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.Struct) {
							Wearable = new GearItem();
							Wearable.Read(iprot);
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
		/// A null slot is left out of the stream, so a reader decoding it keeps its own value for
		/// that slot. The lowercase field names and IDs 1 to 4 mirror the cases in Read.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("BattleCharacter");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (Stats != null) {
				field.Name = "stats";
				field.Type = TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				Stats.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (MeleeWeapon != null) {
				field.Name = "meleeWeapon";
				field.Type = TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				MeleeWeapon.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (RangedWeapon != null) {
				field.Name = "rangedWeapon";
				field.Type = TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				RangedWeapon.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (Wearable != null) {
				field.Name = "wearable";
				field.Type = TType.Struct;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				Wearable.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString() {
			StringBuilder __sb = new StringBuilder("BattleCharacter(");
			bool __first = true;
			// A slot is printed only when it has been flagged and is still non-null; a flagged
			// slot that was set to null is omitted.
			if (Stats != null && __isset.stats) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Stats: ");
				__sb.Append(Stats== null ? "<null>" : Stats.ToString());
			}
			if (MeleeWeapon != null && __isset.meleeWeapon) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("MeleeWeapon: ");
				__sb.Append(MeleeWeapon== null ? "<null>" : MeleeWeapon.ToString());
			}
			if (RangedWeapon != null && __isset.rangedWeapon) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("RangedWeapon: ");
				__sb.Append(RangedWeapon== null ? "<null>" : RangedWeapon.ToString());
			}
			if (Wearable != null && __isset.wearable) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Wearable: ");
				__sb.Append(Wearable== null ? "<null>" : Wearable.ToString());
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}
}
