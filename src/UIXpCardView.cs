/*
 * Displays one XP pack card: the pack's rarity art and XP value, the owned count or an empty
 * label, and a long-press highlight. Presses and releases are forwarded through OnPackPressed
 * unless input is disabled. The owner drives the highlight tweens, the waiting indicator and
 * quantity refreshes.
 */
using UnityEngine;

public class UIXpCardView : MonoBehaviour
{
    public event System.Action<UIXpCardView, bool> OnPackPressed = (UIXpCardView a, bool b) => { };

    [SerializeField] private UISprite _bgSprite;
    [SerializeField] private UISprite _xpSprite;
    [SerializeField] private UISprite _longpressSprite;
    [SerializeField] private UILabel _xpLabel;
    [SerializeField] private UILabel _countLabel;
    [SerializeField] private UILabel _emptyLabel;
    [SerializeField] private float _tweenTimeIn;
    [SerializeField] private float _tweenTimeOut;
    [SerializeField] private float _tweenMaxScale;
    [SerializeField] private UIWaitingResponseComponent _waitingForResponseComponent;
    [SerializeField] private Color _darkColor;

    private Lorrorio.SabersEdge.Data.XpPack _pack;
    private int _quantity;
    private bool _inputEnabled = true;

    public Lorrorio.SabersEdge.Data.XpPack XpPack { get { return _pack; } }
    public int Quantity { get { return _quantity; } }

    public void Init(Lorrorio.SabersEdge.Data.XpPack pack, int quantity)
    {
        _pack = pack;
        // Init turns input back on and reshows the pack visuals, so a reused card starts out
        // interactive.
        _inputEnabled = true;
        _bgSprite.gameObject.SetActive(true);
        _xpSprite.gameObject.SetActive(true);
        _xpLabel.gameObject.SetActive(true);

        UpdateQuantity(quantity);
        _bgSprite.spriteName = SpriteInfos.GetXpPackBackgroundForRarity(pack.Rarity);
        _xpSprite.spriteName = SpriteInfos.GetXpPackIconForRarity(pack.Rarity);
        _xpLabel.text = pack.Value.ToString();
    }

    public void OnPress(bool isDown)
    {
        if (_inputEnabled)
        {
            OnPackPressed(this, isDown);
        }
    }

    public void UpdateQuantity(int quantity)
    {
        _quantity = quantity;
        // Zero or negative counts show the empty label and tint the background, icon and value
        // with _darkColor. Positive counts show the number in white.
        if (quantity > 0)
        {
            _countLabel.text = quantity.ToString();
            _countLabel.gameObject.SetActive(true);
            _emptyLabel.gameObject.SetActive(false);
        }
        else
        {
            _emptyLabel.gameObject.SetActive(true);
            _countLabel.gameObject.SetActive(false);
        }
        _bgSprite.color = quantity > 0 ? Color.white : _darkColor;
        _xpSprite.color = quantity > 0 ? Color.white : _darkColor;
        _xpLabel.color =  quantity > 0 ? Color.white : _darkColor;
    }

    public void ShowLongpressFeedback(bool isVisible, bool isOutAfter = false)
    {
        // The long-press sprite is activated in both branches. Only the completion of the out
        // tween hides it again.
        _longpressSprite.gameObject.SetActive(true);
        if (isVisible)
        {
            // Alpha affects only the long-press sprite, but scale is applied to the whole card
            // transform, growing from 1 to _tweenMaxScale over _tweenTimeIn.
            LeanTween.value(gameObject, UpdateAlpha, 0, 1, _tweenTimeIn).setEase(LeanTweenType.easeOutCubic);
            var tween = LeanTween.value(gameObject, UpdateScale, 1, _tweenMaxScale, _tweenTimeIn).setEase(LeanTweenType.easeOutCubic);
            // With isOutAfter the grow tween chains straight into the shrink and fade, giving a
            // single pulse, as ConsumePack requests after a one-pack batch.
            if(isOutAfter)
                tween.setOnComplete(ShowLongpressFeedbackOut);
        }
        else
        {
            LeanTween.value(gameObject, UpdateAlpha, 1, 0, _tweenTimeOut);
            // The fade brings the scale back to 1 over _tweenTimeOut and then deactivates the
            // sprite.
            LeanTween.value(gameObject, UpdateScale, _tweenMaxScale, 1, _tweenTimeOut).setOnComplete(HideLongpressSprite);
        }
    }

    private void ShowLongpressFeedbackOut()
    {
        ShowLongpressFeedback(false);
    }

    private void HideLongpressSprite()
    {
        _longpressSprite.gameObject.SetActive(false);
    }
    private void UpdateAlpha(float a)
    {
        _longpressSprite.alpha = a;
    }
    private void UpdateScale(float s)
    {
        gameObject.transform.localScale = s * Vector3.one;
    }

    public void ShowWaitingForResponse(bool show)
    {
        _waitingForResponseComponent.EnableWaiting(show);
    }
    
    public void EnableInput(bool enable)
    {
        _inputEnabled = enable;
    }
}
