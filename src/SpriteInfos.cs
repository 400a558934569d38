/*
 * Maps rarity levels and ability types to UI sprite names and progress bar colors through static
 * lookups. The format-based methods insert the enum's name into a pattern. The switch-based
 * methods group the six rarities into three tiers: Common and Uncommon map to bronze, Rare and
 * Epic to silver, and Legendary and Unique to gold. Any value not listed falls back to the bronze
 * or melee entry.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using Lorrorio.SabersEdge.Data;

public struct SpriteInfos
{
	/// <summary>
	/// string.Format fills {0} with the enum name, so Rare gives Tex_Gui_CharacterCard_Bg_Rare.
	/// </summary>
	private static readonly string CardFrameBackground = "Tex_Gui_CharacterCard_Bg_{0}";
	private static readonly string WeaponCardBackground = "Tex_Gui_WeaponCard_Bg_{0}";
	private static readonly string RarityGem = "Tex_RarityGem_{0}";
	private static readonly string LevelIconBackgroundBronze = "Tex_LevelBadge_Bronze";
	private static readonly string LevelIconBackgroundSilver = "Tex_LevelBadge_Silver";
	private static readonly string LevelIconBackgroundGold = "Tex_LevelBadge_Gold";
	
	/// <summary>
	/// Each channel is a 0-255 value scaled to Unity's 0-1 range; for example, 212 / 255f is about
	/// 0.831.
	/// </summary>
	private static readonly Color ProgressBarSpriteColorBronze = new Color(212 / 255f, 153 / 255f, 64 / 255f);
	private static readonly Color ProgressBarBackgroundSilver = new Color(192 / 255f, 200 / 255f, 225 / 255f);
	private static readonly Color ProgressBarBackgroundGold = new Color(206 / 255f, 161 / 255f, 41 / 255f);
	
	private static readonly string CardBackgroundBronze = "Tex_Gui_CharacterCard_Bg_Bronze";
	private static readonly string CardBackgroundSilver = "Tex_Gui_CharacterCard_Bg_Silver";
	private static readonly string CardBackgroundGold = "Tex_Gui_CharacterCard_Bg_Gold";
	
	private static readonly string XpBronze = "Tex_XPpack_IconBronze";
	private static readonly string XpSilver = "Tex_XPpack_IconSilver";
	private static readonly string XpGold = "Tex_XPpack_IconGold";
	
	private static readonly string XpProgressBarSprite = "Tex_CharacterInspection_CharacterLevelFull";
	private static readonly string XpProgressBarSpriteCapped = "Tex_CharacterInspection_CharacterLevelMax";
	
	private static readonly string SkillBuffMeleeBG = "Tex_SkillBg_Melee";
	private static readonly string SkillBuffRangedBG = "Tex_SkillBg_Ranged";
	private static readonly string SkillBuffSpecialBG = "Tex_SkillBg_Special";
	private static readonly string SkillBuffFactionBG = "Tex_SkillBg_Defence";
	
	/// <summary>
	/// Returns one frame name per rarity, unlike GetCardBackgroundForRarity, which uses only three
	/// tier sprites.
	/// </summary>
	public static string GetCardFrameForRarity(RarityLevel rarity)
	{
		return string.Format(CardFrameBackground, rarity);
	}

	public static string GetRarityGemForRarity(RarityLevel rarity)
	{
		return string.Format(RarityGem, rarity);
	}

	public static string GetLevelIconBackgroundForRarity(RarityLevel rarity)
	{
		switch(rarity)
		{
		case RarityLevel.Common:
			return LevelIconBackgroundBronze;
		case RarityLevel.Uncommon:
			return LevelIconBackgroundBronze;
		case RarityLevel.Rare:
			return LevelIconBackgroundSilver;
		case RarityLevel.Epic:
			return LevelIconBackgroundSilver;
		case RarityLevel.Legendary:
			return LevelIconBackgroundGold;
		case RarityLevel.Unique:
			return LevelIconBackgroundGold;
		}
		// Reached only for a RarityLevel value outside the six cases above.
		return LevelIconBackgroundBronze;
	}

	public static Color GetProgressBarSpriteColorForRarity(RarityLevel rarity)
	{
		switch(rarity)
		{
		case RarityLevel.Common:
			return ProgressBarSpriteColorBronze;
		case RarityLevel.Uncommon:
			return ProgressBarSpriteColorBronze;
		case RarityLevel.Rare:
			return ProgressBarBackgroundSilver;
		case RarityLevel.Epic:
			return ProgressBarBackgroundSilver;
		case RarityLevel.Legendary:
			return ProgressBarBackgroundGold;
		case RarityLevel.Unique:
			return ProgressBarBackgroundGold;
		}
		return ProgressBarSpriteColorBronze;
	}
	
	public static string GetCardBackgroundForRarity(RarityLevel rarity)
	{
		switch(rarity)
		{
		case RarityLevel.Common:
			return CardBackgroundBronze;
		case RarityLevel.Uncommon:
			return CardBackgroundBronze;
		case RarityLevel.Rare:
			return CardBackgroundSilver;
		case RarityLevel.Epic:
			return CardBackgroundSilver;
		case RarityLevel.Legendary:
			return CardBackgroundGold;
		case RarityLevel.Unique:
			return CardBackgroundGold;
		}
		return CardBackgroundBronze;
	}
	
	public static string GetWeaponCardBackgroundForRarity(RarityLevel rarity)
	{
		return string.Format(WeaponCardBackground, rarity);
	}
	
	/// <summary>
	/// XP packs share the weapon card background for the same rarity.
	/// </summary>
	public static string GetXpPackBackgroundForRarity(RarityLevel rarity)
	{
		return GetWeaponCardBackgroundForRarity(rarity);
	}
	
	public static string GetXpPackIconForRarity(RarityLevel rarity)
	{
		switch(rarity)
		{
		case RarityLevel.Common:
			return XpBronze;
		case RarityLevel.Uncommon:
			return XpBronze;
		case RarityLevel.Rare:
			return XpSilver;
		case RarityLevel.Epic:
			return XpSilver;
		case RarityLevel.Legendary:
			return XpGold;
		case RarityLevel.Unique:
			return XpGold;
		}
		return XpBronze;
	}

	/// <summary>
	/// When capped is true, the max-level bar sprite is returned instead of the normal one.
	/// </summary>
	public static string GetXpProgressBarSprite(bool capped)
	{
		if (capped)
			return XpProgressBarSpriteCapped;
		
		return XpProgressBarSprite;
	}

	/// <summary>
	/// Faction abilities use the defence background, and any type not listed falls back to melee.
	/// </summary>
	public static string GetSkillBuffBGSprite(AbilityType abilityType)
	{
		switch(abilityType)
		{
		case AbilityType.AttackMelee:
			return SkillBuffMeleeBG;
		case AbilityType.AttackRanged:
			return SkillBuffRangedBG;
		case AbilityType.Special:
			return SkillBuffSpecialBG;
		case AbilityType.Faction:
			return SkillBuffFactionBG;
		}
		return SkillBuffMeleeBG;
	}
}
