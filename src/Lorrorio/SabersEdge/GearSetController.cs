/*
 * Resolves which melee and ranged weapon a character shows, and gives localized names for gear set
 * tiers. A weapon requirement from the next gear set takes priority once its matching progression
 * flag is true. Otherwise the current set's requirement is used. When neither exists, every public
 * getter returns null. Tier names come from localization keys that are offset by one from the
 * level.
 */
using System;
using System.Text;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge
{
	public class GearSetController
	{
		private Character _character;

		public GearSetController(Character character)
		{
			_character = character;
		}

		private GearSetRequirement CurrentMeleeGearSetRequirement
		{
			get
			{
				var nextGearSet = _character.NextGearSet;
				if(nextGearSet != null)
				{
					var index = nextGearSet.GearSetRequirements.FindIndex(g => g.WeaponType.GearType == GearType.Melee);
					// Progression flags are indexed in parallel with GearSetRequirements. A
					// missing list, a list that is too short, or a false flag all fall back to the
					// current set. For example, melee at index 2 with flags [true, false, true]
					// returns the next set's melee requirement.
					if(index != -1 && _character.CurrentGearSetProgression != null && index < _character.CurrentGearSetProgression.Count && _character.CurrentGearSetProgression[index])
						return nextGearSet.GearSetRequirements[index];
				}

				var currentGearSet = _character.CurrentGearSet;
				if(currentGearSet == null)
					return null;

				return currentGearSet.MeleeGearSetRequirement;
			}
		}

		private GearSetRequirement CurrentRangedGearSetRequirement
		{
			get
			{
				var nextGearSet = _character.NextGearSet;
				if (nextGearSet != null)
				{
					var index = nextGearSet.GearSetRequirements.FindIndex(g => g.WeaponType.GearType == GearType.Range);
					if (index != -1 && _character.CurrentGearSetProgression != null && index < _character.CurrentGearSetProgression.Count && _character.CurrentGearSetProgression[index])
						return nextGearSet.GearSetRequirements[index];
				}

				var currentGearSet = _character.CurrentGearSet;
				if (currentGearSet == null)
					return null;

				return currentGearSet.RangedGearSetRequirement;
			}
		}

		public GearVisual MeleeGearVisual
		{
			get 
			{
				var scr = CurrentMeleeGearSetRequirement;
				if(scr == null)
					return null;

				return scr.WeaponType.GetGearVisual(scr.RarityLevel); 
			}
		}

		public GearVisual RangedGearVisual
		{
			get 
			{
				var scr = CurrentRangedGearSetRequirement;
				if(scr == null)
					return null;

				return scr.WeaponType.GetGearVisual(scr.RarityLevel); 
			}
		}

		public WeaponType MeleeWeaponType
		{
			get
			{
				var scr = CurrentMeleeGearSetRequirement;
				if(scr == null)
					return null;

				return scr.WeaponType;
			}
		}

		public WeaponType RangedWeaponType
		{
			get
			{
				var scr = CurrentRangedGearSetRequirement;
				if(scr == null)
					return null;

				return scr.WeaponType;
			}
		}

		public String GetCurrentGearSetTierName()
		{
			return GetSetTierName (_character.GearSetLevel);
		}
		public String GetNextGearSetTierName()
		{
			return GetSetTierName (_character.GearSetLevel + 1);
		}

		public static String GetSetTierName(int level)
		{
			// Keys are zero-based while levels are one-based, so level 1 reads key suffix 0.
			// GetNextGearSetTierName passes GearSetLevel + 1 and so reads the suffix equal to the
			// current level.
			return Lorrorio.Localization.Localization.GetString("UI_Crew_Equipment_Set_" + (level-1));
		}
	}
}
