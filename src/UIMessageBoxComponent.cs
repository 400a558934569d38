/*
 * Hosts the message box as the full-screen Inbox panel: opening shows the feed and subscribes the
 * back handler to the view's back event, and closing unsubscribes before the panel closes.
 */
using Lorrorio.SabersEdge.MessageBox;
using PathologicalGames;
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class UIMessageBoxComponent : UIBaseFullscreenPanelComponent
{
    public override MenuType MenuType
    {
        get { return MenuType.Inbox; }
    }

    [SerializeField]
    private MessageBoxView _messageBoxView;

	protected override void OpenInternal()
	{
        Open();
	    _messageBoxView.ShowFeed();
	    _messageBoxView.BackEvent.AddListener(OnBackButton);
	}

    protected override void CloseInternal()
    {
        _messageBoxView.BackEvent.RemoveListener(OnBackButton);
        Close();
    }
}
