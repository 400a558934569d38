/*
 * Holds skill icon sprites and per-ability background sprites assigned in the inspector, and
 * serves them through static lookups. Every static method first resolves an instance: it tries the
 * component registry under the key "SkillTileIconsInfo", and otherwise instantiates a prefab from
 * the world asset bundle and takes its component. If neither works, the instance is null and the
 * static calls cannot return a sprite.
 */
using System.Collections.Generic;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class SkillTileIconsInfo : MonoBehaviour
{
    #region Fields

    [SerializeField]
    private List<Sprite> _skillSprites;

    [SerializeField]
    private Sprite _meleeBackground;

    [SerializeField]
    private Sprite _rangedBackground;

    [SerializeField]
    private Sprite _specialBackground;

    [SerializeField]
    private Sprite _factionBackground;

    [SerializeField]
    private Sprite _buffBackground;

    #endregion

    #region Accessors

    public Sprite BuffBackground {
        get {
            return _buffBackground;
        }
    }

    #endregion

    #region Methods

    private Sprite GetSkillSpriteByName (string spriteName) {
        // Linear search by sprite name: it returns the first match when names repeat and null when
        // none matches.
        return _skillSprites.Find (s => s.name == spriteName);
    }

    /// <summary>
    /// Maps the four attack and special ability kinds to their backgrounds; any other ability type
    /// gets null.
    /// </summary>
    private Sprite GetBackgroundForAbility (AbilityType type) {
        switch (type) {
        case AbilityType.AttackMelee:
            return _meleeBackground;
        case AbilityType.AttackRanged:
            return _rangedBackground;
        case AbilityType.Special:
            return _specialBackground;
        case AbilityType.Faction:
            return _factionBackground;
        default:
            return null;
        }
    }

    public static Sprite GetSkillSprite (string spriteName) {
        return GetInstance ().GetSkillSpriteByName (spriteName);
    }

    public static Sprite GetBackgroundSpriteByAbilityType (AbilityType type) {
        return GetInstance ().GetBackgroundForAbility (type);
    }

    /// <summary>
    /// Buff backgrounds are not keyed by ability type, so they have their own accessor.
    /// </summary>
    public static Sprite GetBuffBackground () {
        return GetInstance ().BuffBackground;
    }

    #endregion

    #region Initialization

    /// <summary>
    /// Looks in the registry first so an existing instance is reused; a prefab is loaded only when
    /// the lookup returns null.
    /// </summary>
    private static SkillTileIconsInfo GetInstance () {
        SkillTileIconsInfo component = RegisterComponent.GetComponent<SkillTileIconsInfo> ("SkillTileIconsInfo");
        if (component == null) {
            // Create the prefab
            GameObject prefab = Instantiate (ContentProvider.Instance.LoadBundledAsset (BundleDependencies.WorldAssets,"Prefab_SkillTileIconsInfo")) as GameObject;
            if (prefab != null) {
                component = prefab.GetComponent<SkillTileIconsInfo> ();
            }
        }
        return component;
    }

    #endregion
}
