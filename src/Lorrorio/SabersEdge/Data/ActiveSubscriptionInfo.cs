/*
 * Holds one active subscription's six values (day index, day count, duration, subscription id and
 * two timestamps) and converts them to and from a Thrift protocol stream. Every property setter
 * also raises the matching flag in __isset. Read fills the fields through those setters, so
 * decoded values are flagged too. Write emits the fields by numeric ID, and ToString prints only
 * the flagged ones.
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
    [Serializable]
	public class ActiveSubscriptionInfo : TAbstractBase, TBase
	{
        /// <summary>
        /// Backing fields; assigning these directly skips the __isset flag, so ToString would leave
        /// such a value out.
        /// </summary>
        private int _DayIndex;
        private int _DayCount;
        private double _Duration;
        private string _SubscriptionId;
        private double _NextDayTimestamp;
        private double _FirstDayTimestamp;

		public int DayIndex
		{
			get
			{
				return _DayIndex;
			}
			set
			{
				// Raising the flag here lets ToString tell an explicit 0 apart from a field that
				// was never set; nothing in this class clears it again.
				__isset.DayIndex = true;
				this._DayIndex = value;
			}
		}

		public int DayCount
		{
			get
			{
				return _DayCount;
			}
			set
			{
				__isset.DayCount = true;
				this._DayCount = value;
			}
		}

		public double Duration
		{
			get
			{
				return _Duration;
			}
			set
			{
				__isset.Duration = true;
				this._Duration = value;
			}
		}

		public string SubscriptionId
		{
			get
			{
				return _SubscriptionId;
			}
			set
			{
				__isset.SubscriptionId = true;
				this._SubscriptionId = value;
			}
		}

		public double NextDayTimestamp
		{
			get
			{
				return _NextDayTimestamp;
			}
			set
			{
				__isset.NextDayTimestamp = true;
				this._NextDayTimestamp = value;
			}
		}

		public double FirstDayTimestamp
		{
			get
			{
				return _FirstDayTimestamp;
			}
			set
			{
				__isset.FirstDayTimestamp = true;
				this._FirstDayTimestamp = value;
			}
		}

		[System.Serializable]
		public struct Isset {
			public bool DayIndex;
			public bool DayCount;
			public bool Duration;
			public bool SubscriptionId;
			public bool NextDayTimestamp;
			public bool FirstDayTimestamp;
		}

        /// <summary>
        /// Public, so callers can inspect or reset flags directly without touching the values.
        /// </summary>
        public Isset __isset;

        /// <summary>
        /// Reads fields until the Stop marker, so their order on the wire does not matter. A field
        /// with the expected ID but the wrong wire type is skipped, which leaves that property and
        /// its flag as they were. For example, a Double sent under ID 1 leaves DayIndex unchanged.
        /// Fields missing from the stream keep their previous values.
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
						if (field.Type == TType.I32) {
							DayIndex = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32) {
							DayCount = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.Double) {
							Duration = iprot.ReadDouble();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String) {
							SubscriptionId = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.Double) {
							NextDayTimestamp = iprot.ReadDouble();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.Double) {
							FirstDayTimestamp = iprot.ReadDouble();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped instead of raising an error, so a stream carrying
					// extra fields still decodes.
					default: 
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// Each ReadFieldBegin needs its matching ReadFieldEnd, including after a skip.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		/// <summary>
		/// The numeric fields are written whether or not their flag is set, so a value that was
		/// never assigned goes out as 0 or 0.0. The IDs here must match the cases in Read.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("ActiveSubscriptionInfo");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "DayIndex";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(DayIndex);
			oprot.WriteFieldEnd();
			field.Name = "DayCount";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(DayCount);
			oprot.WriteFieldEnd();
			field.Name = "Duration";
			field.Type = TType.Double;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(Duration);
			oprot.WriteFieldEnd();
			// A null id is left out of the stream entirely, so a reader keeps whatever
			// SubscriptionId it already held.
			if (SubscriptionId != null) {
				field.Name = "SubscriptionId";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(SubscriptionId);
				oprot.WriteFieldEnd();
			}
			field.Name = "NextDayTimestamp";
			field.Type = TType.Double;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(NextDayTimestamp);
			oprot.WriteFieldEnd();
			field.Name = "FirstDayTimestamp";
			field.Type = TType.Double;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(FirstDayTimestamp);
			oprot.WriteFieldEnd();
			// The Stop marker ends the field list; Read's loop only exits when it sees it.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Joins the flagged fields with ", ", using __first to suppress the leading separator. For
		/// example, with only DayIndex = 3 and DayCount = 7 set, the result is
		/// "ActiveSubscriptionInfo(DayIndex: 3, DayCount: 7)".
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("ActiveSubscriptionInfo(");
			bool __first = true;
			if (__isset.DayIndex) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("DayIndex: ");
				__sb.Append(DayIndex);
			}
			if (__isset.DayCount) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("DayCount: ");
				__sb.Append(DayCount);
			}
			if (__isset.Duration) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Duration: ");
				__sb.Append(Duration);
			}
			// The id needs both its flag and a non-null value, so assigning null raises the flag
			// but still prints nothing.
			if (SubscriptionId != null && __isset.SubscriptionId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SubscriptionId: ");
				__sb.Append(SubscriptionId);
			}
			if (__isset.NextDayTimestamp) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("NextDayTimestamp: ");
				__sb.Append(NextDayTimestamp);
			}
			if (__isset.FirstDayTimestamp) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("FirstDayTimestamp: ");
				__sb.Append(FirstDayTimestamp);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}
}
