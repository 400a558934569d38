/*
 * Holds two grid actions that run when their objects are enabled: one clears the grid's
 * connectivity controller, and the other limits which tiles on the current cube face are active.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class ClearConnections : MonoBehaviour
    {
        private void OnEnable()
        {
            GameplayManager manager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            manager.GridManager.GridComponent.ConnectivityController.Clear(false);
        }
    }
    /// <summary>
    /// Tiles are reactivated first, so only the types listed now end up disabled; positions then
    /// re-enable single slots, and finally each face checks its edge group against its right-hand
    /// neighbour.
    /// </summary>
    public class DisableTiles : MonoBehaviour
    {
        [SerializeField]
        private List<AbilityType> _disabledTypes;

        /// <summary>
        /// Grid coordinates used as SlotComponents[x][y]; they must lie within the face's slot
        /// arrays.
        /// </summary>
        [System.Serializable]
        private struct Position
        {
            public int x;
            public int y;
        }
        [SerializeField]
        private List<Position> _exceptions;

        private void OnEnable()
        {
            GameplayManager manager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            manager.GridManager.GridComponent.CurrentCubeFace.Face.ActivateTiles();
            foreach ( AbilityType type in _disabledTypes )
            {
                manager.GridManager.GridComponent.CurrentCubeFace.Face.DeactivateTiles( type );
            }
            if ( _exceptions != null )
            {
                foreach ( Position position in _exceptions )
                {
                    // This re-enables a slot even when its type was deactivated above; for
                    // example, a disabled type with exception (0,0) keeps tile (0,0) usable.
                    manager.GridManager.GridComponent.CurrentCubeFace.Face.SlotComponents[position.x][position.y].Tile.IsDisabled = false;
                    manager.GridManager.GridComponent.CurrentCubeFace.Face.SlotComponents[position.x][position.y].Tile.OnGridActivate();
                }
            }



            // Runs for every face after the tiles change; a face with no right-hand neighbour is
            // skipped.
            foreach ( GridFaceComponent face in manager.GridManager.GridComponent.Faces )
            {
                GridFaceComponent adjacentFace = manager.GridManager.GridComponent.GetAdjacentFace( face, BoardDirection.EBoardDirection.RIGHT );
                if ( adjacentFace != null )
                {
                    face.CheckEdgeGroup( adjacentFace );
                }
            }
        }
    }
}
