using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Data {
	#if !UNITY_WSA && !UNITY_WP8
	#pragma warning disable 1591

	[Serializable]
	public class QuestEntityData : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent
	{
		#if !SILVERLIGHT && !PocketPC
		[Serializable]
		#endif
		public struct Isset {
			public bool id;
			public bool titleId;
			public bool descriptionId;
			public bool characterPortraitName;
			public bool locationIds;
			public bool questIds;
			public bool goToWorldRegionId;
			public bool questType;
		}

		private System.Collections.Generic.List<Location> _locations;

		public System.Collections.Generic.List<Location> Locations {
			get {
				if (_locations == null) {
					_locations = PartialHelper.GetList<Location>(LocationIds);
				}
				return _locations;
			}
		}


		private System.Collections.Generic.List<Quest> _quests;

		public System.Collections.Generic.List<Quest> Quests {
			get {
				if (_quests == null) {
					_quests = PartialHelper.GetList<Quest>(QuestIds);
				}
				return _quests;
			}
		}


		private Region _goToRegion;

		public Region GoToWorldRegion {
			get {
				if (_goToRegion == null) {
					_goToRegion = PartialHelper.GetComponent<Region>(GoToWorldRegionId);
				}
				return _goToRegion;
			}
		}

		private string _id;
		private string _titleId;
		private string _descriptionId;
		private string _characterPortraitName;
		private System.Collections.Generic.List<string> _locationIds;
		private System.Collections.Generic.List<string> _questIds;
		private string _goToWorldRegionId;
		private QuestType _questType;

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

		public string TitleId
		{
			get
			{
				return _titleId;
			}
			set
			{
				__isset.titleId = true;
				this._titleId = value;
			}
		}

		public string DescriptionId
		{
			get
			{
				return _descriptionId;
			}
			set
			{
				__isset.descriptionId = true;
				this._descriptionId = value;
			}
		}

		public string CharacterPortraitName
		{
			get
			{
				return _characterPortraitName;
			}
			set
			{
				__isset.characterPortraitName = true;
				this._characterPortraitName = value;
			}
		}

		public System.Collections.Generic.List<string> LocationIds
		{
			get
			{
				return _locationIds;
			}
			set
			{
				__isset.locationIds = true;
				this._locationIds = value;
			}
		}

		public System.Collections.Generic.List<string> QuestIds
		{
			get
			{
				return _questIds;
			}
			set
			{
				__isset.questIds = true;
				this._questIds = value;
			}
		}

		public string GoToWorldRegionId
		{
			get
			{
				return _goToWorldRegionId;
			}
			set
			{
				__isset.goToWorldRegionId = true;
				this._goToWorldRegionId = value;
			}
		}

		public QuestType QuestType
		{
			get
			{
				return _questType;
			}
			set
			{
				__isset.questType = true;
				this._questType = value;
			}
		}

		public Isset __isset;

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							Id = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							TitleId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.String) {
							DescriptionId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.String) {
							CharacterPortraitName = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								LocationIds = new System.Collections.Generic.List<string>();
								Thrift.Protocol.TList _list10 = iprot.ReadListBegin();
								for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
								{
									string _elem12;
									_elem12 = iprot.ReadString();
									LocationIds.Add(_elem12);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								QuestIds = new System.Collections.Generic.List<string>();
								Thrift.Protocol.TList _list13 = iprot.ReadListBegin();
								for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
								{
									string _elem15;
									_elem15 = iprot.ReadString();
									QuestIds.Add(_elem15);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.String) {
							GoToWorldRegionId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							QuestType = (QuestType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("QuestEntityData");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field = new Thrift.Protocol.TField();
			if (Id != null) {
				field.Name = "id";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Id);
				oprot.WriteFieldEnd();
			}
			if (TitleId != null) {
				field.Name = "titleId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(TitleId);
				oprot.WriteFieldEnd();
			}
			if (DescriptionId != null) {
				field.Name = "descriptionId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescriptionId);
				oprot.WriteFieldEnd();
			}
			if (CharacterPortraitName != null) {
				field.Name = "characterPortraitName";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CharacterPortraitName);
				oprot.WriteFieldEnd();
			}
			if (LocationIds != null) {
				field.Name = "locationIds";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, LocationIds.Count));
					foreach (string _iter16 in LocationIds)
					{
						oprot.WriteString(_iter16);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (QuestIds != null) {
				field.Name = "questIds";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, QuestIds.Count));
					foreach (string _iter17 in QuestIds)
					{
						oprot.WriteString(_iter17);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (GoToWorldRegionId != null) {
				field.Name = "goToWorldRegionId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(GoToWorldRegionId);
				oprot.WriteFieldEnd();
			}
			field.Name = "questType";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32((int)QuestType);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString() {
			System.Text.StringBuilder __sb = new System.Text.StringBuilder("QuestEntityData(");
			bool __first = true;
			if (Id != null && __isset.id) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Id: ");
				__sb.Append(Id);
			}
			if (TitleId != null && __isset.titleId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("TitleId: ");
				__sb.Append(TitleId);
			}
			if (DescriptionId != null && __isset.descriptionId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("DescriptionId: ");
				__sb.Append(DescriptionId);
			}
			if (CharacterPortraitName != null && __isset.characterPortraitName) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CharacterPortraitName: ");
				__sb.Append(CharacterPortraitName);
			}
			if (LocationIds != null && __isset.locationIds) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("LocationIds: ");
				__sb.Append(LocationIds);
			}
			if (QuestIds != null && __isset.questIds) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("QuestIds: ");
				__sb.Append(QuestIds);
			}
			if (GoToWorldRegionId != null && __isset.goToWorldRegionId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("GoToWorldRegionId: ");
				__sb.Append(GoToWorldRegionId);
			}
			if (__isset.questType) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("QuestType: ");
				__sb.Append(QuestType);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

	[Serializable]
	public class RandomEncounterConfiguration : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent
	{
		#if !SILVERLIGHT && !PocketPC
		[Serializable]
		#endif
		public struct Isset {
			public bool id;
			public bool randomEncounterQuantity;
			public bool minRandomEnemies;
			public bool maxRandomEnemies;
			public bool regionLevelRangeIds;
			public bool reinforcementOdds;
			public bool minReinforcements;
			public bool maxReinforcements;
			public bool energyCost;
			public bool RandomEncounterTitlesIds;
		}


		private System.Collections.Generic.Dictionary<RegionType, RandomEncounterLevelRange> _regionLevelRange;

		public System.Collections.Generic.Dictionary<RegionType, RandomEncounterLevelRange> RegionLevelRange {
			get {
				if (_regionLevelRange == null) {
					_regionLevelRange = PartialHelper.GetDictionary<RegionType, RandomEncounterLevelRange>(RegionLevelRangeIds);
				}
				return _regionLevelRange;
			}
		}


		private System.Collections.Generic.List<RandomEncounterTitles> _regionRandomEncounterTitleIds;

		public System.Collections.Generic.List<RandomEncounterTitles> RegionRandomEncounterTitles {
			get {
				if (_regionRandomEncounterTitleIds == null) {
					_regionRandomEncounterTitleIds = PartialHelper.GetList<RandomEncounterTitles>(RandomEncounterTitlesIds);
				}
				return _regionRandomEncounterTitleIds;
			}
		}

		private string _id;
		private int _randomEncounterQuantity;
		private int _minRandomEnemies;
		private int _maxRandomEnemies;
		private System.Collections.Generic.Dictionary<RegionType, string> _regionLevelRangeIds;
		private double _reinforcementOdds;
		private int _minReinforcements;
		private int _maxReinforcements;
		private int _energyCost;
		private System.Collections.Generic.List<string> _RandomEncounterTitlesIds;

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

		public int RandomEncounterQuantity
		{
			get
			{
				return _randomEncounterQuantity;
			}
			set
			{
				__isset.randomEncounterQuantity = true;
				this._randomEncounterQuantity = value;
			}
		}

		public int MinRandomEnemies
		{
			get
			{
				return _minRandomEnemies;
			}
			set
			{
				__isset.minRandomEnemies = true;
				this._minRandomEnemies = value;
			}
		}

		public int MaxRandomEnemies
		{
			get
			{
				return _maxRandomEnemies;
			}
			set
			{
				__isset.maxRandomEnemies = true;
				this._maxRandomEnemies = value;
			}
		}

		public System.Collections.Generic.Dictionary<RegionType, string> RegionLevelRangeIds
		{
			get
			{
				return _regionLevelRangeIds;
			}
			set
			{
				__isset.regionLevelRangeIds = true;
				this._regionLevelRangeIds = value;
			}
		}

		public double ReinforcementOdds
		{
			get
			{
				return _reinforcementOdds;
			}
			set
			{
				__isset.reinforcementOdds = true;
				this._reinforcementOdds = value;
			}
		}

		public int MinReinforcements
		{
			get
			{
				return _minReinforcements;
			}
			set
			{
				__isset.minReinforcements = true;
				this._minReinforcements = value;
			}
		}

		public int MaxReinforcements
		{
			get
			{
				return _maxReinforcements;
			}
			set
			{
				__isset.maxReinforcements = true;
				this._maxReinforcements = value;
			}
		}

		public int EnergyCost
		{
			get
			{
				return _energyCost;
			}
			set
			{
				__isset.energyCost = true;
				this._energyCost = value;
			}
		}

		public System.Collections.Generic.List<string> RandomEncounterTitlesIds
		{
			get
			{
				return _RandomEncounterTitlesIds;
			}
			set
			{
				__isset.RandomEncounterTitlesIds = true;
				this._RandomEncounterTitlesIds = value;
			}
		}

		public Isset __isset;

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							Id = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							RandomEncounterQuantity = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							MinRandomEnemies = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							MaxRandomEnemies = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.Map) {
							{
								RegionLevelRangeIds = new System.Collections.Generic.Dictionary<RegionType, string>();
								Thrift.Protocol.TMap _map18 = iprot.ReadMapBegin();
								for( int _i19 = 0; _i19 < _map18.Count; ++_i19)
								{
									RegionType _key20;
									string _val21;
									_key20 = (RegionType)iprot.ReadI32();
									_val21 = iprot.ReadString();
									RegionLevelRangeIds[_key20] = _val21;
								}
								iprot.ReadMapEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.Double) {
							ReinforcementOdds = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							MinReinforcements = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							MaxReinforcements = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.I32) {
							EnergyCost = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								RandomEncounterTitlesIds = new System.Collections.Generic.List<string>();
								Thrift.Protocol.TList _list22 = iprot.ReadListBegin();
								for( int _i23 = 0; _i23 < _list22.Count; ++_i23)
								{
									string _elem24;
									_elem24 = iprot.ReadString();
									RandomEncounterTitlesIds.Add(_elem24);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RandomEncounterConfiguration");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field = new Thrift.Protocol.TField();
			if (Id != null) {
				field.Name = "id";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Id);
				oprot.WriteFieldEnd();
			}
			field.Name = "randomEncounterQuantity";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(RandomEncounterQuantity);
			oprot.WriteFieldEnd();
			field.Name = "minRandomEnemies";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MinRandomEnemies);
			oprot.WriteFieldEnd();
			field.Name = "maxRandomEnemies";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MaxRandomEnemies);
			oprot.WriteFieldEnd();
			if (RegionLevelRangeIds != null) {
				field.Name = "regionLevelRangeIds";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.String, RegionLevelRangeIds.Count));
					foreach (RegionType _iter25 in RegionLevelRangeIds.Keys)
					{
						oprot.WriteI32((int)_iter25);
						oprot.WriteString(RegionLevelRangeIds[_iter25]);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			field.Name = "reinforcementOdds";
			field.Type = Thrift.Protocol.TType.Double;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(ReinforcementOdds);
			oprot.WriteFieldEnd();
			field.Name = "minReinforcements";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MinReinforcements);
			oprot.WriteFieldEnd();
			field.Name = "maxReinforcements";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(MaxReinforcements);
			oprot.WriteFieldEnd();
			field.Name = "energyCost";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EnergyCost);
			oprot.WriteFieldEnd();
			if (RandomEncounterTitlesIds != null) {
				field.Name = "RandomEncounterTitlesIds";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, RandomEncounterTitlesIds.Count));
					foreach (string _iter26 in RandomEncounterTitlesIds)
					{
						oprot.WriteString(_iter26);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString() {
			System.Text.StringBuilder __sb = new System.Text.StringBuilder("RandomEncounterConfiguration(");
			bool __first = true;
			if (Id != null && __isset.id) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Id: ");
				__sb.Append(Id);
			}
			if (__isset.randomEncounterQuantity) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("RandomEncounterQuantity: ");
				__sb.Append(RandomEncounterQuantity);
			}
			if (__isset.minRandomEnemies) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("MinRandomEnemies: ");
				__sb.Append(MinRandomEnemies);
			}
			if (__isset.maxRandomEnemies) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("MaxRandomEnemies: ");
				__sb.Append(MaxRandomEnemies);
			}
			if (RegionLevelRangeIds != null && __isset.regionLevelRangeIds) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("RegionLevelRangeIds: ");
				__sb.Append(RegionLevelRangeIds);
			}
			if (__isset.reinforcementOdds) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ReinforcementOdds: ");
				__sb.Append(ReinforcementOdds);
			}
			if (__isset.minReinforcements) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("MinReinforcements: ");
				__sb.Append(MinReinforcements);
			}
			if (__isset.maxReinforcements) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("MaxReinforcements: ");
				__sb.Append(MaxReinforcements);
			}
			if (__isset.energyCost) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("EnergyCost: ");
				__sb.Append(EnergyCost);
			}
			if (RandomEncounterTitlesIds != null && __isset.RandomEncounterTitlesIds) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("RandomEncounterTitlesIds: ");
				__sb.Append(RandomEncounterTitlesIds);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

	[Serializable]
	public class RandomEncounterDialogue : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent
	{
		#if !SILVERLIGHT && !PocketPC
		[Serializable]
		#endif
		public struct Isset {
			public bool id;
			public bool characterId;
			public bool dialogueId;
		}


		private Dialogue _dialog;

		public Dialogue Dialogue {
			get {
				if (_dialog == null) {
					_dialog = PartialHelper.GetComponent<Dialogue>(DialogueId);
				}
				return _dialog;
			}
		}

		private string _id;
		private string _characterId;
		private string _dialogueId;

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

		public string DialogueId
		{
			get
			{
				return _dialogueId;
			}
			set
			{
				__isset.dialogueId = true;
				this._dialogueId = value;
			}
		}

		public Isset __isset;

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							Id = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							CharacterId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.String) {
							DialogueId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RandomEncounterDialogue");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field = new Thrift.Protocol.TField();
			if (Id != null) {
				field.Name = "id";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Id);
				oprot.WriteFieldEnd();
			}
			if (CharacterId != null) {
				field.Name = "characterId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CharacterId);
				oprot.WriteFieldEnd();
			}
			if (DialogueId != null) {
				field.Name = "dialogueId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DialogueId);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString() {
			System.Text.StringBuilder __sb = new System.Text.StringBuilder("RandomEncounterDialogue(");
			bool __first = true;
			if (Id != null && __isset.id) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Id: ");
				__sb.Append(Id);
			}
			if (CharacterId != null && __isset.characterId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("CharacterId: ");
				__sb.Append(CharacterId);
			}
			if (DialogueId != null && __isset.dialogueId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("DialogueId: ");
				__sb.Append(DialogueId);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

	[Serializable]
	public class RandomEncounterLevelRange : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent
	{
		#if !SILVERLIGHT && !PocketPC
		[Serializable]
		#endif
		public struct Isset {
			public bool id;
			public bool min;
			public bool max;
		}

		private string _id;
		private int _min;
		private int _max;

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

		public int Min
		{
			get
			{
				return _min;
			}
			set
			{
				__isset.min = true;
				this._min = value;
			}
		}

		public int Max
		{
			get
			{
				return _max;
			}
			set
			{
				__isset.max = true;
				this._max = value;
			}
		}

		public Isset __isset;

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							Id = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Min = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Max = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RandomEncounterLevelRange");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field = new Thrift.Protocol.TField();
			if (Id != null) {
				field.Name = "id";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Id);
				oprot.WriteFieldEnd();
			}
			field.Name = "min";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Min);
			oprot.WriteFieldEnd();
			field.Name = "max";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Max);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString() {
			System.Text.StringBuilder __sb = new System.Text.StringBuilder("RandomEncounterLevelRange(");
			bool __first = true;
			if (Id != null && __isset.id) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Id: ");
				__sb.Append(Id);
			}
			if (__isset.min) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Min: ");
				__sb.Append(Min);
			}
			if (__isset.max) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Max: ");
				__sb.Append(Max);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

	#pragma warning restore 1591
	#endif

}
