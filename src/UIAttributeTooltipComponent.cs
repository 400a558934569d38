using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class AttributeTooltipInfo
{
    public string	Title;
    public string	Description;
}

public class UIAttributeTooltipComponent : MonoBehaviour
{
    [SerializeField]
    private UIPanel     _rootPanel;

	[SerializeField]
	private UILabel	_title;
	[SerializeField]
    private UILabel	_description;

	[SerializeField]
	private UISprite _tooltipBackground;

    [SerializeField]
    private UIAnchor _titleAnchor;
    [SerializeField]
    private UIAnchor _descAnchor;

    [SerializeField]
    private UIStretch _uiStretch;
	
	/// <summary>
	/// Root transform (so that parents can scale tooltip)
	/// </summary>
	public Transform Root
	{
		get { return _rootPanel.transform; }
	}

	/// <summary>
	/// UnityEngine.Start
	/// </summary>
	private void Start()
	{
		// The tooltip starts hidden; this also sends a closed event at startup.
		Close ();
	}

	/// <summary>
    /// Open tooltip with info
	/// </summary>
    public void Open(AttributeTooltipInfo info, Vector2 clickPosition)
	{
		// Activated before the stretch and anchor updates, because they act on the now visible
		// widgets.
		_rootPanel.gameObject.SetActive (true);
        _title.text = info.Title;
        _description.text = info.Description;

        // Refresh visuals
        _uiStretch.Stretch();
        _titleAnchor.ForceUpdate();
        _descAnchor.ForceUpdate();

		UpdatePosition (clickPosition);

        // Other systems listen through the Messenger for tooltip open and close.
        Messenger.Default.Send(new AttributeTooltipOpenedEvent());
	}
	
	/// <summary>
	/// Close tooltip
	/// </summary>
	public void Close()
	{
		_rootPanel.gameObject.SetActive(false);
        Messenger.Default.Send(new AttributeTooltipClosedEvent());
	}
	
	/// <summary>
	/// Fix tooltip position (to avoid offscreen positioning)
	/// </summary>
    private void UpdatePosition(Vector2 clickPosition)
	{
        // update with the offset due to sprite anchor
		clickPosition.x += _tooltipBackground.width / _rootPanel.width * 0.5f;

        _rootPanel.transform.localPosition = TooltipHelper.UpdateLocalPosition(clickPosition, _rootPanel.width, _rootPanel.height, _tooltipBackground.width, _tooltipBackground.height);
	}

    public void ChangeLayer(string layer)
    {
        _rootPanel.gameObject.layer = LayerMask.NameToLayer(layer);
    }
}
