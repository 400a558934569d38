/*
 * Holds the data for a board-swap skill effect, read and written as a Thrift struct, and carries
 * it out by turning random tiles on the acting character's grid face into another ability type.
 * Each trigger works out the source types and the destination type from the incoming ability type,
 * and then BoardSwap starts a coroutine. The coroutine waits for the grid to be enabled and
 * replaces up to Quantity matching tiles with animation. It waits for every replacement callback,
 * then rechecks edge groups between each face and its right-hand neighbour.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Thrift.Protocol;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.Localization;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
	[System.Serializable]
	public class SkillEffectTypeBoardSwap : SkillEffectTypeBase, TBase, ISkillEffectType
	{
		private string _id;
		private string _descLocKey;
		private bool _useRandomTypeButAttackTypeAsSource;
		private List<AbilityType> _sourceTilesTypes;
		private bool _useAttackAbilityTypeAsDestination;
		private AbilityType _destinationTilesType;
		private int _quantity;

		/// <summary>
		/// Loops until the Stop marker and assigns through the properties, so every field read also
		/// sets its __isset flag. The switch matches by id, so the order of fields on the wire does
		/// not matter.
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
							// A known id with an unexpected wire type is skipped, leaving the
							// property and its flag untouched.
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.String) {
							DescLocKey = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.Bool) {
							UseRandomTypeButAttackTypeAsSource = iprot.ReadBool();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.List) {
							{
								// Each list read builds a fresh list that replaces any earlier
								// one, and each I32 element is cast straight to AbilityType.
								SourceTilesTypes = new List<AbilityType>();
								TList _list0 = iprot.ReadListBegin();
								for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
								{
									AbilityType _elem2;
									_elem2 = (AbilityType)iprot.ReadI32();
									SourceTilesTypes.Add(_elem2);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.Bool) {
							UseAttackAbilityTypeAsDestination = iprot.ReadBool();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I32) {
							DestinationTilesType = (AbilityType)iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32) {
							Quantity = iprot.ReadI32();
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
		/// Fields are written in ascending id order. The two strings and the list are written only
		/// when non-null.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("SkillEffectTypeBoardSwap");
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
			if (DescLocKey != null) {
				field.Name = "descLocKey";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescLocKey);
				oprot.WriteFieldEnd();
			}
			if (SourceTilesTypes != null) {
				field.Name = "sourceTilesTypes";
				field.Type = TType.List;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.I32, SourceTilesTypes.Count));
					foreach (AbilityType _iter3 in SourceTilesTypes)
					{
						oprot.WriteI32((int)_iter3);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// Fields 4 to 7 are value types, so they are always written with their current values,
			// even when their __isset flag is false.
			field.Name = "destinationTilesType";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32((int)DestinationTilesType);
			oprot.WriteFieldEnd();
			field.Name = "quantity";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Quantity);
			oprot.WriteFieldEnd();
			field.Name = "useAttackAbilityTypeAsDestination";
			field.Type = TType.Bool;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(UseAttackAbilityTypeAsDestination);
			oprot.WriteFieldEnd();
			field.Name = "useRandomTypeButAttackTypeAsSource";
			field.Type = TType.Bool;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(UseRandomTypeButAttackTypeAsSource);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Prints only fields whose __isset flag is set, and references only when also non-null,
		/// with __first deciding where ", " goes. The list is appended through List.ToString, which
		/// gives its type name rather than its elements.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder __sb = new System.Text.StringBuilder("SkillEffectTypeBoardSwap(");
			bool __first = true;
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
			if (__isset.useRandomTypeButAttackTypeAsSource) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("UseRandomTypeButAttackTypeAsSource: ");
				__sb.Append(UseRandomTypeButAttackTypeAsSource);
			}
			if (SourceTilesTypes != null && __isset.sourceTilesTypes) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SourceTilesTypes: ");
				__sb.Append(SourceTilesTypes);
			}
			if (__isset.useAttackAbilityTypeAsDestination) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("UseAttackAbilityTypeAsDestination: ");
				__sb.Append(UseAttackAbilityTypeAsDestination);
			}
			if (__isset.destinationTilesType) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("DestinationTilesType: ");
				__sb.Append(DestinationTilesType);
			}
			if (__isset.quantity) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Quantity: ");
				__sb.Append(Quantity);
			}
			__sb.Append(")");
			return __sb.ToString();
		}



		/// <summary>
		/// OnSkill, OnAttack and OnDefend differ only in the info type. Each passes the triggering
		/// ability type, so the sources can exclude it and the destination can adopt it.
		/// </summary>
		public override void OnSkill (SkillInfos infos, CharacterComponent target)
		{
			List<AbilityType> sources = GetSourceTypes(infos.AbilityType);
			AbilityType destination = GetDestinationType(infos.AbilityType);

			BoardSwap(infos, sources, destination, Quantity);
		}

		public override void OnAttack (AttackInfos infos, CharacterComponent target)
		{
			List<AbilityType> sources = GetSourceTypes(infos.AbilityType);
			AbilityType destination = GetDestinationType(infos.AbilityType);
			
			BoardSwap(infos, sources, destination, Quantity);
		}

		public override void OnDefend (DefendInfos infos, CharacterComponent target)
		{
			List<AbilityType> sources = GetSourceTypes(infos.AbilityType);
			AbilityType destination = GetDestinationType(infos.AbilityType);
			
			BoardSwap(infos, sources, destination, Quantity);
		}

		/// <summary>
		/// Passing None means the random source filter removes only None, and the destination
		/// always comes from DestinationTilesType.
		/// </summary>
		protected override void DefaultBehavior (BaseSkillInfos infos, CharacterComponent target)
		{
			List<AbilityType> sources = GetSourceTypes(AbilityType.None);
			AbilityType destination = GetDestinationType(AbilityType.None);
			
			BoardSwap(infos, sources, destination, Quantity);
		}

		/// <summary>
		/// Without the random flag this returns the configured list itself, not a copy. Example
		/// with the flag: sources [A, B, C] and attack type B filter to [A, C], then the shuffle
		/// and trim leave one, say [C]. If every entry equals the attack type, the result is empty
		/// and no tile will match.
		/// </summary>
		private List<AbilityType> GetSourceTypes(AbilityType attackType)
		{
			List<AbilityType> sources = SourceTilesTypes;
			if (UseRandomTypeButAttackTypeAsSource)
			{
				sources = SourceTilesTypes.Where(s => s != attackType).ToList();
				sources.Shuffle();
				// Trims to at most one randomly chosen source type.
				if (sources.Count > 1)
				{
					sources.RemoveRange(1, sources.Count -1);
				}
			}
			
			return sources;
		}

		/// <summary>
		/// Example: with the flag set, an attack of type B makes B the destination. With None or
		/// the flag off, DestinationTilesType is used.
		/// </summary>
		private AbilityType GetDestinationType(AbilityType attackType)
		{
			AbilityType destination = DestinationTilesType;
			if (UseAttackAbilityTypeAsDestination)
			{
				if (attackType != AbilityType.None)
				{
					destination = attackType;
				}
			}

			return destination;
		}
		
		/// <summary>
		/// Does nothing for a non-positive quantity or a missing character or grid face. Otherwise
		/// it hands the coroutine to a new Task, and the swap itself runs there.
		/// </summary>
		private void BoardSwap(BaseSkillInfos infos, List<AbilityType> originalTypes, AbilityType destinationType, int quantity)
		{
			if (quantity <= 0 || infos.Character == null || infos.Character.GridFace == null)
			{
				return;
			}

			new Task(WaitForGridAndSwap(infos, originalTypes, destinationType, quantity));
		}
		
		private IEnumerator WaitForGridAndSwap(BaseSkillInfos infos, List<AbilityType> originalTypes, AbilityType destinationType, int quantity)
		{
			// The tile type to place comes from the first entry in the character's offensive tile
			// distribution whose ability type equals the destination.
			TileWeight weight = infos.Character.Character.OffensiveSkills.TileDistribution.FirstOrDefault(t => t.Type.AbilityType == destinationType);
			
			while (infos.StageManager.GridManager.GridState == GridState.Disabled)
			{
				yield return null;
			}
			// If the face is mid-swap, the effect ends here with no tiles changed and no trait
			// text shown.
			if (infos.Character.GridFace.IsSwapping())
			{
				yield break;
			}
			SkillHelper.ShowTraitActionText(infos.Character, SkillName, true);
			List<SlotComponent> slots = new List<SlotComponent>();
			
			// Flattens the jagged slot array and shuffles it, so the choice of matching tiles is
			// random.
			for (int i = 0; i < infos.Character.GridFace.SlotComponents.Length; i++)
			{
				for (int j = 0; j <infos.Character.GridFace.SlotComponents[i].Length; j++)
				{
					slots.Add(infos.Character.GridFace.SlotComponents[i][j]);
				}
			}
			slots.Shuffle();
			
			TileType type = weight.Type;
			int replaced = 0;
			int total = 0;
			foreach (SlotComponent sc in slots)
			{
				// Tiles already of the destination type never count. Example: quantity 3 with five
				// qualifying slots starts three replacements and stops, while with two qualifying
				// slots total ends at 2.
				if (!sc.IsEmpty && originalTypes.Contains(sc.Tile.TileType.AbilityType) && sc.Tile.TileType.AbilityType != destinationType)
				{
					// Each replacement's callback increments replaced, which the wait loop below
					// compares with total.
					new Task(SkillHelper.ConsumeAndReplaceAnimated(infos.Character, sc, type, infos.StageManager, () => replaced++));
					total++;
					if (total >= quantity)
					{
						break;
					}
				}
			}
			
			// The consume sound plays once per effect, and only if at least one tile was chosen.
			if (total > 0)
			{
				new SFXEvent(SFXEventType.SFXNormalSound, "Tile_Consume", null).SendSFXEvent();
			}
			
			// Yields each frame until every started replacement has reported back. With total 0 it
			// continues at once.
			while (replaced < total)
			{
				yield return null;
			}

			// Edge groups are stopped first and then rechecked for each face against its
			// right-hand neighbour. Faces with no right neighbour are skipped.
			SkillHelper.StopEdgeGroup(infos);
			
			GridFaceComponent[] faces = infos.StageManager.GridManager.GridComponent.Faces;
			for (int i = 0; i < faces.Length; i++)
			{
				GridFaceComponent sourceFace = faces[i];
				GridFaceComponent adjacentFace = infos.StageManager.GridManager.GridComponent.GetAdjacentFace(sourceFace, BoardDirection.EBoardDirection.RIGHT);
				if (adjacentFace != null)
				{
					sourceFace.CheckEdgeGroup(adjacentFace);
				}
			}
		}
		
		/// <summary>
		/// Fills {0} with Quantity and {1} with the targeting text, and level is not used. A null
		/// key yields an empty string.
		/// </summary>
		public override string GetDescription(string localizedTargeting, int level)
		{
			if (DescLocKey == null)
			{
				return string.Empty;
			}
			return string.Format(Localization.Localization.GetString(DescLocKey), Quantity, localizedTargeting);
		}
		
		/// <summary>
		/// The text does not depend on level, so this matches GetDescription for toLevel.
		/// </summary>
		public override string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel)
		{
			return GetDescription(localizedTargeting, toLevel);
		}

		string ISkillEffectType.SkillName {
			get {
				return SkillName;
			}
			set {
				SkillName = value;
			}
		}

		/// <summary>
		/// Each setter marks its field in __isset, even when given null or a default value.
		/// </summary>
		public string Id {
			get {
				return _id;
			}
			set {
				__isset.id = true;
				this._id = value;
			}
		}

		public string DescLocKey {
			get {
				return _descLocKey;
			}
			set {
				__isset.descLocKey = true;
				this._descLocKey = value;
			}
		}

		public bool UseRandomTypeButAttackTypeAsSource {
			get {
				return _useRandomTypeButAttackTypeAsSource;
			}
			set {
				__isset.useRandomTypeButAttackTypeAsSource = true;
				this._useRandomTypeButAttackTypeAsSource = value;
			}
		}

		public List<AbilityType> SourceTilesTypes {
			get {
				return _sourceTilesTypes;
			}
			set {
				__isset.sourceTilesTypes = true;
				this._sourceTilesTypes = value;
			}
		}

		public bool UseAttackAbilityTypeAsDestination {
			get {
				return _useAttackAbilityTypeAsDestination;
			}
			set {
				__isset.useAttackAbilityTypeAsDestination = true;
				this._useAttackAbilityTypeAsDestination = value;
			}
		}

		public AbilityType DestinationTilesType {
			get {
				return _destinationTilesType;
			}
			set {
				__isset.destinationTilesType = true;
				this._destinationTilesType = value;
			}
		}

		public int Quantity {
			get {
				return _quantity;
			}
			set {
				__isset.quantity = true;
				this._quantity = value;
			}
		}

		[System.Serializable]
		public struct Isset {
			public bool id;
			public bool descLocKey;
			public bool useRandomTypeButAttackTypeAsSource;
			public bool sourceTilesTypes;
			public bool useAttackAbilityTypeAsDestination;
			public bool destinationTilesType;
			public bool quantity;
		}

		public Isset __isset = new Isset();
	}
}
