/*
 * Restricts the world-map menu during a tutorial step. On enable it looks up the registered main
 * menu and enables only the button whose menu type equals optionAllowed among loot, bounties,
 * crew, world overview and inbox. It also disables the promotion button, the saga map gestures and
 * the currency bar buttons. On disable, and only when enableAtEnd is set, it turns these back on,
 * but bounties, world overview and inbox return only if the current player's progression has the
 * matching unlock. Missing buttons and promotion view are skipped; the menu and currency bar must
 * be registered.
 */
using UnityEngine;
using Lorrorio.SabersEdge.WorldMap;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class MenuLockdown : MonoBehaviour 
    {
        /// <summary>
        /// The one menu button left enabled during lockdown; a menu type outside the five handled
        /// here leaves all five disabled.
        /// </summary>
        [SerializeField]
        private MenuType optionAllowed;
        /// <summary>
        /// When false, OnDisable restores nothing and every control stays as OnEnable left it.
        /// </summary>
        [SerializeField]
        private bool enableAtEnd;

        private void OnEnable()
        {
            var componentMissionsMenuButton = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
            var lootButton = componentMissionsMenuButton.GetButtonByMenuType(MenuType.Loot);
            if(lootButton != null)
            {
                // Each button is enabled exactly when it is the allowed option, e.g. optionAllowed
                // = Crew gives loot false and crew true.
                lootButton.SetEnabled(optionAllowed == MenuType.Loot);
            }
            var
                bountiesButton = componentMissionsMenuButton.GetButtonByMenuType(MenuType.Bounties);
            if (bountiesButton != null)
            {
                bountiesButton.SetEnabled(optionAllowed == MenuType.Bounties);
            }
            var crewButton = componentMissionsMenuButton.GetButtonByMenuType(MenuType.Crew);
            if (crewButton != null)
            {
                crewButton.SetEnabled(optionAllowed == MenuType.Crew);
            }
            var overviewButton = componentMissionsMenuButton.GetButtonByMenuType(MenuType.WorldOverview);
            if (overviewButton != null)
            {
                overviewButton.SetEnabled(optionAllowed == MenuType.WorldOverview);
            }
            var messageButton = componentMissionsMenuButton.GetButtonByMenuType(MenuType.Inbox);
            if (messageButton != null)
            {
                messageButton.SetEnabled(optionAllowed == MenuType.Inbox);
            }
            var promotion = RegisterComponent.GetComponent<UIPromotionButtonView>("PromotionButton");
            if (promotion != null)
            {
                promotion.EnableButton(false);
            }

            // Map gestures are switched off together with the buttons; OnDisable switches them
            // back on when restoring.
            WorldUtils.ToggleSagaMapGestures(false);

            var currencyBar = RegisterComponent.GetComponent<UICurrencyDisplayComponent>("CurrencyBar");
            currencyBar.EnableButtons(false);
        }

        private void OnDisable()
        {
            if (enableAtEnd)
            {
                var componentMissionsMenuButton = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
                var lootButton = componentMissionsMenuButton.GetButtonByMenuType(MenuType.Loot);
                if (lootButton != null)
                {
                    // Loot and crew come back unconditionally; bounties, world overview and inbox
                    // depend on progression flags.
                    lootButton.SetEnabled(true);
                }
                var
                    bountiesButton = componentMissionsMenuButton.GetButtonByMenuType(MenuType.Bounties);
                // Bounties are gated on the forge unlock, so while the forge is locked this button
                // stays disabled after the lockdown.
                if (bountiesButton != null && DataManager.Instance.CurrentPlayer.Progression.ForgeUnlocked)
                {
                    bountiesButton.SetEnabled(true);
                }
                var crewButton = componentMissionsMenuButton.GetButtonByMenuType(MenuType.Crew);
                if (crewButton != null)
                {
                    crewButton.SetEnabled(true);
                }
                var overviewButton = componentMissionsMenuButton.GetButtonByMenuType(MenuType.WorldOverview);
                if (overviewButton != null && DataManager.Instance.CurrentPlayer.Progression.WorldTravelUnlocked)
                {
                    overviewButton.SetEnabled(true);
                }
                var messageButton = componentMissionsMenuButton.GetButtonByMenuType(MenuType.Inbox);
                if (messageButton != null && DataManager.Instance.CurrentPlayer.Progression.MessageBoxUnlocked)
                {
                    messageButton.SetEnabled(true);
                }

                // Gestures, currency bar and promotion button are restored regardless of
                // progression.
                WorldUtils.ToggleSagaMapGestures(true);

                var currencyBar = RegisterComponent.GetComponent<UICurrencyDisplayComponent>("CurrencyBar");
                currencyBar.EnableButtons(true);

                var promotion = RegisterComponent.GetComponent<UIPromotionButtonView>("PromotionButton");
                if (promotion != null)
                {
                    promotion.EnableButton(true);
                }
            }
        }
    }
}
