/*
 * Serializes a bundle's version and CRC-32 as two Thrift i32 fields. Setters flag each value in
 * __isset, Read decodes by field ID through those setters, and Write always emits both fields.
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
    /// This struct contains sufficient information to uniqly identify a particular bundle of assets.
    /// Used by the BundleManager to determine if a bundle has already been loaded or not.
    /// </summary>
    [Serializable]
	public class BundleInfo : TAbstractBase, TBase
	{
        /// <summary>
        /// Stored as signed ints, so a checksum with its top bit set reads back as a negative
        /// number.
        /// </summary>
        private int _version;
        private int _crc32;

		public int Version
		{
			get
			{
				return _version;
			}
			set
			{
				__isset.version = true;
				this._version = value;
			}
		}

		public int Crc32
		{
			get
			{
				return _crc32;
			}
			set
			{
				__isset.crc32 = true;
				this._crc32 = value;
			}
		}

		[System.Serializable]
		public struct Isset {
			public bool version;
			public bool crc32;
		}

        public Isset __isset;

        /// <summary>
        /// Reads until Stop. A field with an unknown ID or a non-I32 type is skipped, and that
        /// property keeps its old value and flag.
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
							Version = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32) {
							Crc32 = iprot.ReadI32();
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
		/// Both fields are written even when never set, so an unset value is sent as 0.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("BundleInfo");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "version";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Version);
			oprot.WriteFieldEnd();
			field.Name = "crc32";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Crc32);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Prints only the flagged values; with only Version = 2 set, the result is
		/// "BundleInfo(Version: 2)".
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("BundleInfo(");
			bool __first = true;
			if (__isset.version) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Version: ");
				__sb.Append(Version);
			}
			if (__isset.crc32) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Crc32: ");
				__sb.Append(Crc32);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}
}
