/*
 * Moves a transform over a list of grid tiles at a constant speed, one step per frame in Update.
 * Each tile id is an (x, y) grid coordinate, turned into a local position from TopLeft, TileSize
 * and padding. OnEnable resets the index, so the path restarts by snapping to the first tile. At
 * the end of the list the transform glides back to the first tile, snaps back to it, or stops,
 * depending on Loop and LoopOneWay.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class MoveToTile : MonoBehaviour
    {
        public float Speed = 125f;
        public bool Loop = true;
        public List<Vector2> TileIds;
        public bool LoopOneWay;

        public float padding = 3f;

        public float TileSize = 108f;

        public Vector3 TopLeft = new Vector3(-365f, -10f, 0f);

        [SerializeField]
        private Transform _transform;

        /// <summary>
        /// Index of the tile being moved towards; -1 makes the next Update snap to the first tile.
        /// </summary>
        int _currentTileTid;

        Vector3 _currentDestination;

        private void OnEnable()
        {
            _currentTileTid = -1;       
        }

        void Update()
        {
            float xPadding;
            float yPadding;

            // Init first tile
            if (_currentTileTid < 0)
            {
                if (TileIds != null && TileIds.Count > 0)
                {
                    xPadding = TileIds[0].x * padding;
                    yPadding = TileIds[0].y * -padding;
                    // Example: tile (2, 1) with the default values lands at (-365 + 216 + 6, -10 -
                    // 108 - 3) = (-143, -121).
                    _transform.localPosition = TopLeft + new Vector3(TileIds[0].x * TileSize + xPadding, TileIds[0].y * -TileSize + yPadding, 0f);
                }

                _currentTileTid = 1;
                if (_currentTileTid < TileIds.Count)
                {
                    xPadding = TileIds[_currentTileTid].x * padding;
                    yPadding = TileIds[_currentTileTid].y * -padding;
                    _currentDestination = TopLeft + new Vector3(TileIds[_currentTileTid].x * TileSize + xPadding, TileIds[_currentTileTid].y * -TileSize + yPadding, 0f);
                }
            }

            // With neither loop option, the index stays at the end of the list and movement stops
            // here.
            if (!Loop && _currentTileTid >= TileIds.Count)
            {
                return;
            }

            Vector3 diff = _currentDestination - _transform.localPosition;
            Vector3 move = _transform.localPosition + diff.normalized * Speed * Time.deltaTime;

            // A negative dot product means this frame's step would pass the destination, so the
            // index advances and the transform does not move this frame.
            if (Vector3.Dot(diff, _currentDestination - move) < 0f)
            {
                _currentTileTid++;
                if (_currentTileTid >= TileIds.Count)
                {
                    if (Loop)
                    {
                        // With Loop, the path wraps to index 0, so the transform glides from the
                        // last tile back to the first.
                        _currentTileTid = 0;
                    }
                    else if (LoopOneWay)
                    {
                        // With LoopOneWay, -1 makes the next frame jump straight back to the first
                        // tile.
                        _currentTileTid = -1;
                    }
                }
                if (_currentTileTid >= 0 && _currentTileTid < TileIds.Count)
                {
                    xPadding = TileIds[_currentTileTid].x * padding;
                    yPadding = TileIds[_currentTileTid].y * -padding;
                    _currentDestination = TopLeft + new Vector3(TileIds[_currentTileTid].x * TileSize + xPadding, TileIds[_currentTileTid].y * -TileSize + yPadding, 0f);
                }
            }
            else
            {
                _transform.localPosition = move;
            }
        }
    }
}
