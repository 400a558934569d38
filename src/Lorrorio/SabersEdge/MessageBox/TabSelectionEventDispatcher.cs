/*
 * Creates one open event and one close event for each of the four tabs when constructed. Each
 * explicit interface property returns the same instance every time. Views and MessageBoxController
 * share one dispatcher, so a tab change raised by one reaches listeners in the others.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
	public class TabSelectionEventDispatcher : ITabSelectionEventDispatcher
	{
		/// <summary>
		/// MessageBoxController listens here and refetches messages only if the previous fetch
		/// failed.
		/// </summary>
		private OpenFeedEvent _onOpenFeed = new OpenFeedEvent();
		private CloseFeedEvent _onCloseFeed = new CloseFeedEvent();
		private OpenFriendListEvent _onOpenFriendList = new OpenFriendListEvent();
		private CloseFriendListEvent _onCloseFriendList = new CloseFriendListEvent();
		/// <summary>
		/// Carries the Friend to write to and a ComposeType.
		/// </summary>
		private OpenComposeEvent _onOpenCompose = new OpenComposeEvent();
		private CloseComposeEvent _onCloseCompose = new CloseComposeEvent();
		private OpenGiftingEvent _onOpenGifting = new OpenGiftingEvent();
		private CloseGiftingEvent _onCloseGifting = new CloseGiftingEvent();

		OpenFeedEvent ITabSelectionEventDispatcher.OnOpenFeed { get { return _onOpenFeed; } }
		CloseFeedEvent ITabSelectionEventDispatcher.OnCloseFeed { get { return _onCloseFeed; } }
		OpenFriendListEvent ITabSelectionEventDispatcher.OnOpenFriendList { get { return _onOpenFriendList; } }
		CloseFriendListEvent ITabSelectionEventDispatcher.OnCloseFriendList { get { return _onCloseFriendList; } }
		OpenComposeEvent ITabSelectionEventDispatcher.OnOpenCompose { get { return _onOpenCompose; } }
		CloseComposeEvent ITabSelectionEventDispatcher.OnCloseCompose { get { return _onCloseCompose; } }
		OpenGiftingEvent ITabSelectionEventDispatcher.OnOpenGifting { get { return _onOpenGifting; } }
		CloseGiftingEvent ITabSelectionEventDispatcher.OnCloseGifting { get { return _onCloseGifting; } }
	}
}
