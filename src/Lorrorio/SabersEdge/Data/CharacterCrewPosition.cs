/*
 * Pairs a character id string with a nested Point struct and moves the pair through a Thrift
 * protocol. Read fills the id directly and builds a new Point for the position, delegating the
 * nested read to it. Write leaves out whichever member is null, and ToString prints the members
 * that are both flagged and non-null.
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
    /// Character and its position
    /// </summary>
    [Serializable]
	public class CharacterCrewPosition : TAbstractBase, TBase
	{
        private string _characterId;
        private Point _position;

		public string CharacterId
		{
			get
			{
				return _characterId;
			}
			set
			{
				__isset.characterId = true;
				this._characterId = value;
			}
		}

		public Point Position
		{
			get
			{
				return _position;
			}
			set
			{
				__isset.position = true;
				this._position = value;
			}
		}

		[System.Serializable]
		public struct Isset {
			public bool characterId;
			public bool position;
		}

        public Isset __isset;

        /// <summary>
        /// Loops until Stop. ID 1 must be a String and ID 2 a Struct; anything else is skipped,
        /// leaving the property as it was.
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
							CharacterId = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.Struct) {
							// A new Point replaces any earlier one and is flagged before its own
							// Read consumes the nested fields.
							Position = new Point();
							Position.Read(iprot);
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
		/// Null members are omitted from the stream, so a message may carry only the id, only the
		/// position, or neither.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("CharacterCrewPosition");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (CharacterId != null) {
				field.Name = "characterId";
				field.Type = TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CharacterId);
				oprot.WriteFieldEnd();
			}
			if (Position != null) {
				field.Name = "position";
				field.Type = TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				Position.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// A member assigned null has its flag raised but is still left out of the output.
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("CharacterCrewPosition(");
			bool __first = true;
			if (CharacterId != null && __isset.characterId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CharacterId: ");
				__sb.Append(CharacterId);
			}
			if (Position != null && __isset.position) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Position: ");
				__sb.Append(Position== null ? "<null>" : Position.ToString());
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}
}
