/*
 * When enabled, locks or unlocks parts of the gacha list: each loot pack drawer, the scroll view
 * and the back button. A drawer whose pack id matches an exception entry uses that entry's own
 * section flags and enable state; every other drawer uses the shared ones. If the gacha list panel
 * is not registered, nothing changes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class EnableGachaMenuSections : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        [SerializeField]
        [Header("Packs")]
        private LootPackDrawerInfo _packDrawerInfos;

        [SerializeField]
        private List<LootPackDrawerException> _drawerExceptions;

        [Header("Other Options")]
        [SerializeField]
        private bool _scrollView;
        [SerializeField]
        private bool _backButton;

        public void OnEnable()
        {
            UIGatchaListComponent gatchaList = RegisterComponent.GetComponent<UIGatchaListComponent>("Prefab_Panel_GatchaList");

            if ( gatchaList == null )
            {
                return;
            }

            List<UIGatchaListSlotComponent> lootPackDrawers = gatchaList.GetLootPackDrawers();

            foreach ( UIGatchaListSlotComponent lootPackDrawer in lootPackDrawers )
            {
                if ( _drawerExceptions.Any( d => d.PackId == lootPackDrawer.LootPack.Id ) )
                {
                    // When several exceptions share a pack id, only the first in the list is used.
                    LootPackDrawerException exception = _drawerExceptions.First( d => d.PackId == lootPackDrawer.LootPack.Id );
                    UpdateDrawer( lootPackDrawer, exception.LootPackDrawerInfo, exception.Enable );
                }
                else
                {
                    UpdateDrawer( lootPackDrawer, _packDrawerInfos, _enable );
                }
            }
            if ( _scrollView )
            {
                gatchaList.EnableScrollView( _enable );
            }
            if ( _backButton )
            {
                gatchaList.EnableBackButton( _enable );
            }
        }

        /// <summary>
        /// Applies one enable state to the sections the info selects. Options are set as a whole
        /// first, then each listed option id gets the opposite state, so the exceptions win; enable
        /// true with exception "x" enables every option except "x".
        /// </summary>
        private void UpdateDrawer( UIGatchaListSlotComponent drawer, LootPackDrawerInfo info, bool enable )
        {
            if ( info.Drawer )
            {
                // The drawer takes a locked flag, so the enable state is inverted here.
                drawer.SetDrawerLocked( !enable );
            }
            if ( info.FreeLoot )
            {
                drawer.SetFreeLootEnabled( enable );
            }
            if ( info.Options )
            {
                drawer.SetOptionsEnabled( enable );
                foreach ( string optionId in info.OptionExceptionIds )
                {
                    drawer.SetOptionEnabled( optionId, !enable );
                }
            }
        }

        /// <summary>
        /// Per-pack override matched on PackId, with its own enable state and section flags.
        /// </summary>
        [System.Serializable]
        public struct LootPackDrawerException
        {
            public bool Enable;
            public string PackId;
            public LootPackDrawerInfo LootPackDrawerInfo;
        }

        /// <summary>
        /// Chooses which drawer sections UpdateDrawer changes; OptionExceptionIds is only read when
        /// Options is set.
        /// </summary>
        [System.Serializable]
        public struct LootPackDrawerInfo
        {
            public bool Drawer;
            public bool FreeLoot;
            public bool Options;
            public List<string> OptionExceptionIds;
        }
    }
}
