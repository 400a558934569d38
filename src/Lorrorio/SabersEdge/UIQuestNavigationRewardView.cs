/*
 * Shows a reward's item views inside a coloured panel and removes them again. Show spawns one view
 * per reward entry from the prefab and moves each into the grid. It keeps each view in a list,
 * tints the background and activates the panel. Hide deactivates the panel and despawns the listed
 * views. Show only appends to the list, so Hide is what empties it between uses.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Color = UnityEngine.Color;

namespace Lorrorio.SabersEdge
{
    public class UIQuestNavigationRewardView : MonoBehaviour
    {
        [SerializeField] private UIPanel _rootPanel;
        [SerializeField] private UIGrid _rewardsGrid;
        [SerializeField] private UISprite _background;
        [SerializeField] private UIRewardComponent _rewardPrefab;

        /// <summary>
        /// Holds every view spawned by Show so that Clear can hand them back to the spawner.
        /// </summary>
        private System.Collections.Generic.List<UIRewardComponent> _rewardComponents = new System.Collections.Generic.List<UIRewardComponent>();

        public UIPanel Panel
        {
            get { return _rootPanel; }
        }

        public bool IsActive
        {
            get { return _rootPanel.gameObject.activeSelf; }
        }
        
        private void Awake()
        {
            // The panel starts hidden, so IsActive is false until Show is called.
            _rootPanel.gameObject.SetActive(false);
        }

        public void Show(Reward reward, bool characterCollected, Color color)
        {
            foreach (UIRewardComponent view in RewardSpawner.SpawnRewardViews(reward, _rewardPrefab.transform, RewardSpawner.Filter.All, null, characterCollected))
            {
                view.gameObject.SetActive(true);
                view.transform.ReParent(_rewardsGrid.transform);
                _rewardComponents.Add(view);
            }

            _background.color = color;

            _rootPanel.gameObject.SetActive(true);
            // The grid is laid out only after the panel is active.
            _rewardsGrid.Reposition();

            // workaround for grid helper setup component
            // -> the grid's setup method in the Start() is not invoked due to inactive GameObject
            // -> required in order to pull the components accordingly
            _rewardsGrid.gameObject.SetActive(false);
            _rewardsGrid.gameObject.SetActive(true);
        }

        public void Hide()
        {
            _rootPanel.gameObject.SetActive(false);
            Clear();
        }

        private void Clear()
        {
            // The views are despawned before the list is emptied, so no spawned view is left
            // without a reference.
            RewardSpawner.DespawnRewardViews(_rewardComponents);
            _rewardComponents.Clear();
        }
    }
}
