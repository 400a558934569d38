using Lorrorio.AssetBundles;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Color = UnityEngine.Color;

/// <summary>
/// UI Component used to show a Character's unit in the Endgame screen after losing a battle
/// </summary>
public class UIEndGameDefeatCameoComponent : MonoBehaviour
{
    #region Members

    /// <summary>
    /// Label that displays how much time is left in the match
    /// </summary>
    [SerializeField]
    private UILabel _timeLeftLabel;

    /// <summary>
    /// Character's unit icon
    /// </summary>
    [SerializeField]
    private UITexture _icon;

    /// <summary>
    /// Character's rarity
    /// </summary>
    [SerializeField]
    private UISprite _rarityFrame;

    /// <summary>
    /// Character's rarity
    /// </summary>
    [SerializeField]
    private UISprite _rarityBackground;

    /// <summary>
    /// Character's faction
    /// </summary>
    [SerializeField]
    private UISprite _factionIcon;

    /// <summary>
    /// Character's level
    /// </summary>
    [SerializeField]
    private UILabel _levelLabel;

    /// <summary>
    /// Character's power level
    /// </summary>
    [SerializeField]
    private UILabel _powerLabel;

    /// <summary>
    /// Animator that receives the "Skip" trigger when the cameo is fast-forwarded.
    /// </summary>
    [SerializeField]
    private Animator _animator;
    
    [SerializeField]
    private GameObject _deadOverlayGO;

    /// <summary>
    /// Character the cameo is showing
    /// </summary>
    private Character _character;

    /// <summary>
    /// Optional plain-number level label; it is left untouched when it is not assigned in the
    /// prefab.
    /// </summary>
    public UILabel LevelLabel;

    #endregion

    #region Methods

    /// <summary>
    /// Initializes the cameo's infos with the given character
    /// </summary>
    /// <param name="character">Character to init the cameo with</param>
    public void Init(Character character)
    {
        // Set character
        _character = character;

        // Load Unit Icon from Bundle
        _icon.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _character.Skin.CameoPortrait, typeof(Texture)) as Texture;

        // Set rarity
        _rarityFrame.spriteName = SpriteInfos.GetCardFrameForRarity(_character.Rarity);
        _rarityBackground.spriteName = SpriteInfos.GetCardBackgroundForRarity(_character.Rarity);

        // Set faction icon
        _factionIcon.spriteName = character.Profile.Faction.MediumIconName;

        // Set level
        _levelLabel.text = Localization.GetString("UI_Level_Abbr_loc") + " " + _character.Level;

        // Set power
        _powerLabel.text = Localization.GetString("UI_Power_Abbr_loc") + " " + _character.TotalPOW;


        if (LevelLabel != null)
        {
            LevelLabel.text = _character.Level.ToString();
        }


        // Dead units have their portrait drawn at half brightness; live ones keep the prefab's own
        // icon colour, since nothing here resets it.
        if ( _character.IsDead )
        {
            UpdateIconColor( 0.5f );
        }


        // The overlay is set on every Init, so a pooled or reused cameo drops the overlay when it
        // is given a living character.
        _deadOverlayGO.SetActive(_character.IsDead);
    }

    /// <summary>
    /// Skips the cameo's animation to its end
    /// </summary>
    public void Skip()
    {
        // Cancel all animations
        LeanTween.cancel(gameObject);

        // The animator's "Skip" trigger jumps the Animator to its end pose; the LeanTween cancel
        // above only stops the tweens.
        _animator.SetTrigger("Skip");
    }

    /// <summary>
    /// Sets RGB to the same value v, so 0 gives black and 1 gives the texture's own colours. Alpha
    /// stays at 1.
    /// </summary>
    public void UpdateIconColor(float v)
    {
        _icon.color = new Color(v, v, v);
    }
    #endregion
}
