/*
 * When enabled, turns chosen parts of the forge upgrade panel on or off: the selectability of gear
 * grid items, the material input slots and the close button. Each section flag only opts its
 * section in; unchecked sections are not touched, and the single enable flag sets the state of
 * every chosen section.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class EnableForgeMenuSections : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        [Header("Sections")]
        [SerializeField]
        private bool _gearGrid;
        [SerializeField]
        private List<int> _gearGridIndexesExceptions;
        [SerializeField]
        private bool _materials;
        [SerializeField]
        private bool _closeButton;

        public void OnEnable()
        {
            UIUpgradePanelComponent upgradePanel = RegisterComponent.GetComponent<UIUpgradePanelComponent>("UpgradePanelComponent");

            if ( _gearGrid )
            {
                UIGrid gearGrid = RegisterComponent.GetComponent<UIGrid>("ForgeGrid");
                for ( int i = 0; i < gearGrid.GetChildList().size; i++ )
                {
                    UIInventoryListItemComponent item = gearGrid.GetChild( i ).GetComponent<UIInventoryListItemComponent>();

                    // Items whose child index is in the exception list get the opposite state;
                    // with enable false and exceptions [2], only item 2 stays selectable.
                    item.CanSelect = _gearGridIndexesExceptions.Contains( i ) ? !_enable : _enable;
                }
            }

            if ( _materials )
            {
                foreach ( UIUpgradeMaterialSlotComponent materialSlot in upgradePanel.MaterialSlots )
                {
                    materialSlot.SetMaterialInputEnabled( _enable );
                }
                // The target slot's input is only changed when it already holds a material.
                if ( upgradePanel.TargetSlot.HasMaterial )
                {
                    upgradePanel.TargetSlot.SetMaterialInputEnabled( _enable );
                }
            }

            if ( _closeButton )
            {
                upgradePanel.EnableCloseButton( _enable );
            }
        }
    }
}
