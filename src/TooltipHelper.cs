using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Placement and scaling of the tooltips, and texts shared by several of them.
/// </summary>
public static class TooltipHelper
{
    /// <summary>
    /// Scale of a tooltip pressed with the lightest touch; full force gives 1.
    /// </summary>
    const float MinForceScale = 0.8f;

    /// <summary>
    /// Scales the tooltip with the press force, so that pressing harder pops it to full size.
    /// Without force information (MaxForce not above 0) it stays at full size.
    /// </summary>
    public static void SetScale(Transform root, TooltipInfo tooltipInfo)
    {
        float scale = 1f;
        if (tooltipInfo.MaxForce > 0f)
            scale = Mathf.Lerp(MinForceScale, 1f, Mathf.Clamp01(tooltipInfo.Force / tooltipInfo.MaxForce));

        root.localScale = new Vector3(scale, scale, 1f);
    }

    /// <summary>
    /// Local position (origin at the panel's centre) for a tooltip centred on the given viewport
    /// point, moved back inside the panel where its background would stick out.
    /// </summary>
    public static Vector3 UpdateLocalPosition(Vector2 viewportPosition, float panelWidth, float panelHeight, float backgroundWidth, float backgroundHeight)
    {
        float x = (viewportPosition.x - 0.5f) * panelWidth;
        float y = (viewportPosition.y - 0.5f) * panelHeight;

        float maxX = Mathf.Max(0f, (panelWidth - backgroundWidth) * 0.5f);
        float maxY = Mathf.Max(0f, (panelHeight - backgroundHeight) * 0.5f);

        return new Vector3(Mathf.Clamp(x, -maxX, maxX), Mathf.Clamp(y, -maxY, maxY), 0f);
    }

    /// <summary>
    /// What the skin card tooltip says: whether the character wears the skin already or, when
    /// showIfLocked is set and the skin comes with a gear set above the character's, which set
    /// unlocks it.
    /// </summary>
    public static string GetCharacterSkinDescription(Character character, CharacterSkin skin, bool showIfLocked)
    {
        // One-based tier of the first gear set that brings this skin; 0 when no set does.
        int requiredSetLevel = character.GearSets.FindIndex(g => character.GetSkinForGearSet(g) == skin) + 1;
        bool isSetLocked = character.GearSetLevel < requiredSetLevel;

        if (isSetLocked)
        {
            return showIfLocked
                ? string.Format(Lorrorio.Localization.Localization.GetString("UI_Crew_Unlock_GearSetRequirement"), GearSetController.GetSetTierName(requiredSetLevel))
                : string.Empty;
        }

        return Lorrorio.Localization.Localization.GetString("UI_Crew_Skin_Unlocked");
    }
}
