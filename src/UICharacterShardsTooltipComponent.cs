using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Tooltip of a character's rarity gems (registered "CharacterShardsTooltip"): the shards the
/// character has out of those its next rarity upgrade needs.
/// </summary>
public class UICharacterShardsTooltipComponent : MonoBehaviour
{
    [SerializeField] private UIPanel _rootPanel;
    [SerializeField] private UISprite _tooltipBackground;
    [SerializeField] private UILabel _shardsLabel;
    [SerializeField] private UIProgressBar _shardsProgressBar;

    /// <summary>
    /// Root transform (so that parents can scale tooltip)
    /// </summary>
    public Transform Root
    {
        get { return _rootPanel.transform; }
    }

    private void Start()
    {
        Close();
    }

    /// <summary>
    /// Shows the character's shards at the pressed point (viewport coordinates).
    /// </summary>
    public void Open(Character character, Vector2 clickPosition)
    {
        _rootPanel.gameObject.SetActive(true);

        int shards = character.Shards;
        int needed = character.ShardsForNextUpgrade();
        _shardsLabel.text = string.Format("{0}/{1}", shards, needed);
        if (_shardsProgressBar != null)
            _shardsProgressBar.value = needed > 0 ? Mathf.Clamp01((float)shards / needed) : 1f;

        _rootPanel.transform.localPosition = TooltipHelper.UpdateLocalPosition(clickPosition, _rootPanel.width, _rootPanel.height, _tooltipBackground.width, _tooltipBackground.height);
    }

    public void Close()
    {
        _rootPanel.gameObject.SetActive(false);
    }
}
