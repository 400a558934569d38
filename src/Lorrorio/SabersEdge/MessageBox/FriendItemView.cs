/*
 * Shows one friend in a list: once started it writes the friend's name into a label and downloads
 * the portrait into a texture. Its three button handlers pass the friend to the friend event
 * dispatcher, whose listeners decide what compose, gift or battle does. Friend and dispatcher must
 * be assigned before Start runs.
 */
using System.Collections;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox {
    public class FriendItemView : MonoBehaviour, IFriendItemView {
        [SerializeField]
        private UILabel _nameLabel;
        [SerializeField]
        private UITexture _portraitTexture;

        private IFriendEventDispatcher _friendEventDispatcher;
        private Friend _friend;

        public FriendItemView() {
        }

        IFriendEventDispatcher IFriendItemView.FriendEventDispatcher {
            get { return _friendEventDispatcher; }
            set { _friendEventDispatcher = value; }
        }

        Friend IFriendItemView.Friend {
            get { return _friend; }
            set { _friend = value; }
        }

        /// <summary>
        /// Runs as a coroutine: the label is set at once, the download is yielded on, and the
        /// texture is assigned only after the download finishes.
        /// </summary>
        private IEnumerator Start() {
            _nameLabel.text = _friend.FullName;
            var www = new WWW(_friend.PortraitUrl);
            yield return www;
            _portraitTexture.mainTexture = www.texture;
        }

        public void ComposeMessage() {
            _friendEventDispatcher.OnComposeClicked.Invoke(_friend);
        }

        public void SendGift() {
            _friendEventDispatcher.OnSendGiftClicked.Invoke(_friend);
        }

        public void Fight() {
            _friendEventDispatcher.OnBattleClicked.Invoke(_friend);
        }
    }
}
