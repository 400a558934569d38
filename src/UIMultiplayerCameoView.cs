/*
 * Fills a character cameo widget from a CharacterItem: it looks up the static character by id,
 * loads the cameo portrait for the item's current gear set from the texture bundle, and picks
 * frame, background and level-badge sprites by rarity.
 */
using Lorrorio.AssetBundles;
using UnityEngine;

public class UIMultiplayerCameoView : MonoBehaviour
{
    [SerializeField]
    protected UITexture PortraitIcon;

    [SerializeField]
    protected UILabel _levelLabel;
    [SerializeField]
    protected UISprite _frameSprite;
    [SerializeField]
    protected UISprite _backgroundSprite;
    [SerializeField]
    protected UISprite _levelBackgroundSprite;

    public void Init(Lorrorio.SabersEdge.Data.CharacterItem characterItem)
    {
        // A null item returns early and leaves whatever the widget showed before.
        if (characterItem == null)
        {
            return;
        }

        var character = DataManager.Instance.CharacterDatabase.GetCharacterById(characterItem.StaticId);
        // GearSetLevel is 1-based: level 1 reads GearSets[0], so it must be at least 1.
        PortraitIcon.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, character.GetSkinForGearSet(character.GearSets[characterItem.GearSetLevel - 1]).CameoPortrait, typeof(Texture)) as Texture;
        _frameSprite.spriteName = SpriteInfos.GetCardFrameForRarity(characterItem.Rarity);
        _backgroundSprite.spriteName = SpriteInfos.GetCardBackgroundForRarity(characterItem.Rarity);
        _levelBackgroundSprite.spriteName = SpriteInfos.GetLevelIconBackgroundForRarity(characterItem.Rarity);
        _levelLabel.text = characterItem.Level.ToString();
    }
}
