/*
 * Claims a reward during a tutorial step, either after the player presses the button on a gift
 * popup or immediately when _showPopup is false. The claim goes through the game logic service;
 * its callback destroys the popup if one was shown and reports success to the
 * SuccessConditionWaitForMessage on this object, whatever the claim result.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Tutorial.SuccessCondition;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class RequestReward : MonoBehaviour
    {
        [SerializeField]
        private string _rewardId;
        [SerializeField]
        private string _titleLoc;
        [SerializeField]
        private string _descrLoc;
        [SerializeField]
        private string _buttonLoc;
        [SerializeField]
        private UIPopupGift _popupPrefab;
        [SerializeField]
        private bool _showPopup = true;

        private UIPopupGift _popup;

        private void OnEnable()
        {
            if(_showPopup)
            {
                _popup = Instantiate(_popupPrefab) as UIPopupGift;
                _popup.transform.ReParent(RegisterComponent.GetGameObject("UIRoot"));

                // The reward looked up by _rewardId is used only for what the popup displays.
                Reward reward = ComponentManager.Instance.GetComponent<Reward>(_rewardId);
                _popup.ButtonClicked += OnRewardClaim;

                _popup.Open(_titleLoc, _descrLoc, _buttonLoc, reward);
            }
            else
            {
                OnRewardClaim();
            }
        }
        void OnRewardClaim()
        {
            if (_showPopup)
            {
                // Puts the popup into a waiting state until the service answers.
                _popup.DisplayWaitingForResponse(true);
            }
            var gameLogicService = ServiceLocator.Get<IGameLogicService>();
            gameLogicService.ClaimReward(_rewardId, (result, rewardItem) =>
            {
                if (_showPopup)
                {
                    DestroyImmediate(_popup.gameObject);
                }
                GetComponent<SuccessConditionWaitForMessage>().Success();
            });
        }
    }
}
