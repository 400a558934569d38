/*
 * Builds a 4-by-2 grid of BoardCell objects and a row of bench cells on the positions of anchor
 * children in a prefab, then answers queries about cells by position, zone, owner and content.
 * Init must run before any cell query, because cells and benchCells are null until then. Columns
 * 0-1 form zone 1 and columns 2-3 form zone 2. ClaimZoneForPlayer gives these zones out in that
 * order, and the player-name queries read the names it writes. The movement markers are a separate
 * drag display: call ShowMovementDrag, then UpdateMovementDrag for each pointer ray, then
 * HideMovementDrag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Board : MonoBehaviour {
    public static readonly string BOARD_TAG = "Board";
    /// <summary>
    /// Indexed as [column, row] with 4 columns and 2 rows.
    /// </summary>
    [SerializeField]
    public BoardCell[,] cells { get; private set; }
    /// <summary>
    /// Bench seats, ordered left to right by world x. How many there are comes from the anchor
    /// prefab, not from the starting value of _benchSeats.
    /// </summary>
    [SerializeField]
    public BoardCell[] benchCells { get; private set; }
    private int _benchSeats = 4;
    /// <summary>
    /// Zone ids in the order Init first meets them, which is [1, 2]. ClaimZoneForPlayer takes from
    /// the front, so the first player to claim gets zone 1.
    /// </summary>
    private readonly List<int> _unclaimedZones = new List<int>();

    public GameObject BoardCellPrefab;
    public GameObject BoardCellAnchorsPrefab;
    /// <summary>
    /// Built in Start so that GetCellFromRaycast only hits colliders on the "board" layer.
    /// </summary>
    private int _layerMaskBoard;

    public GameObject MovementStart;
    public GameObject MovementEnd;
    public GameObject MovementLine;
    public GameObject MovementLinePivot;
    [SerializeField]
    private SpriteRenderer _movementStartRenderer;
    [SerializeField]
    private SpriteRenderer _movementEndRenderer;
    [SerializeField]
    private SpriteRenderer _movementLineRenderer;
    /// <summary>
    /// World-space lift that puts the drag markers above the character. UpdateMovementDrag
    /// intersects the pointer ray with the plane at that height.
    /// </summary>
    public float MovementHeightOffset;
    [SerializeField]
    private Color _canMoveColor = Color.white;
    [SerializeField]
    private Color _cannotMoveColor = Color.red;
   
    private TouchInfo _touchInfo;
    private bool _isInLongPressGesture;
    private bool _isBeingPressed;
    private UICharacterTooltipComponent _characterTooltip;
    private Camera _stageCamera;

    private const int _rows = 2;
    private const int _columns = 4;

    private void Start() {
        gameObject.tag = BOARD_TAG;
        // Shifting 1 left by the layer index gives a single-bit mask. For example, layer 8 gives
        // 256.
        _layerMaskBoard = 1 << LayerMask.NameToLayer("board");

        var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        _stageCamera = gameplayManager.CameraManager.StageCamera.camera;

        _characterTooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");
    }

    public void Init() {
        cells = new BoardCell[_columns, _rows];

        // The children of the anchor prefab only supply positions and tags. Each one is destroyed
        // once a cell has been placed on it, and the new cells are parented to the same anchor
        // root.
        var cellAnchors = Instantiate(BoardCellAnchorsPrefab) as GameObject;
        cellAnchors.transform.parent = transform;
        cellAnchors.transform.localPosition = Vector3.zero;
        cellAnchors.name = "BoardCellsAnchor";

        var boardAnchors = new List<Transform>();
        var benchAnchors = new List<Transform>();
        foreach (Transform anchor in cellAnchors.transform) {
            var tag = anchor.tag;
            // Children tagged Bench become bench seats. Every other child counts as a board
            // anchor, and the loop below reads _columns * _rows of them.
            if (tag == "Bench") {
                benchAnchors.Add(anchor);
            } else {
                boardAnchors.Add(anchor);
            }
        }

        // The prefab decides the bench size, which replaces the default of 4.
        _benchSeats = benchAnchors.Count;

        benchCells = new BoardCell[_benchSeats];

        // Sorting by name decides which anchor feeds which cell. The loop reads index column *
        // _rows + row, so the names must sort in column-major order. For example, the sixth name
        // in order (index 5) becomes column 2, row 1.
        boardAnchors.Sort((Transform anchor1, Transform anchor2) => {
            return anchor1.name.CompareTo(anchor2.name);
        });

        // Bench seats are sorted by world x, so benchCells[0] is the leftmost seat.
        benchAnchors.Sort((Transform anchor1, Transform anchor2) => {
            return anchor1.position.x.CompareTo(anchor2.position.x);
        });

        for (var column = 0; column < _columns; column++) {
            for (var row = 0; row < _rows; row++) {
                var cellGO = Instantiate(BoardCellPrefab) as GameObject;
                cellGO.transform.parent = cellAnchors.transform;
                cellGO.transform.position = boardAnchors[column * _rows + row].position;
                cellGO.name = "BoardCell_" + column + "," + row;

                var boardCell = cellGO.GetComponent<BoardCell>();
                boardCell.Column = column;
                boardCell.Row = row;
                // With 4 columns, columns 0-1 become zone 1 facing right and columns 2-3 become
                // zone 2 facing left, so the two sides face each other.
                if (column < (_columns / 2)) {
                    boardCell.Zone = 1;
                    boardCell.Direction = BoardDirection.EBoardDirection.RIGHT;
                } else if (column >= (_columns / 2)) {
                    boardCell.Zone = 2;
                    boardCell.Direction = BoardDirection.EBoardDirection.LEFT;
                } else {
                    boardCell.Zone = 0;
                    boardCell.Direction = BoardDirection.EBoardDirection.UP;
                }

                // The outer columns 0 and 3 are back cells. Columns 1 and 2, next to the centre
                // line, are front cells.
                if (column == 0 || column == _columns - 1) {
                    boardCell.Type = EBoardCellType.RegularBack;
                } else if (column == 1 || column == _columns - 2) {
                    boardCell.Type = EBoardCellType.RegularFront;
                } else {
                    boardCell.Type = EBoardCellType.NoMansLand;
                }

                cells[column, row] = boardCell;

                // Records each distinct nonzero zone once. Columns run from 0 upward, so zone 1 is
                // recorded before zone 2.
                if (boardCell.Zone != 0 && !_unclaimedZones.Contains(boardCell.Zone)) {
                    _unclaimedZones.Add(boardCell.Zone);
                }

                // The anchor's position has already been copied into the cell, so the anchor is no
                // longer needed. Unity delays the destruction until the end of the frame.
                Destroy(boardAnchors[column * _rows + row].gameObject);
            }
        }
        InitializeReinforcementBench(cellAnchors.transform, benchAnchors);
    }

    /// <summary>
    /// Toggles colliders for movement picking. Empty cells follow the flag. Cells holding a
    /// character are enabled only if that character is not defeated. Cells holding any other
    /// content are left as they are, and currentComp is not read.
    /// </summary>
    public void EnableMovementColliders(bool enabled, CharacterComponent currentComp) {
        foreach (var cell in cells) {
            if (cell.Content != null) {
                if (cell.Content is CharacterComponent) {
                    var characterComponent = cell.Content as CharacterComponent;
                    cell.EnableCollider(enabled && !characterComponent.IsDefeated());
                }
            } else {
                cell.EnableCollider(enabled);
            }
        }
    }

    /// <summary>
    /// Places both markers on the character, raised by MovementHeightOffset. A null character
    /// leaves the markers where they were.
    /// </summary>
    public void ShowMovementDrag(CharacterComponent character) {
        if (character != null) {
            var center = character.gameObject.transform.position;
            MovementStart.transform.position = center + MovementHeightOffset * Vector3.up;
            MovementEnd.transform.position = center + MovementHeightOffset * Vector3.up;

            MovementStart.SetActive(true);
            MovementEnd.SetActive(true);
        }
    }

    /// <summary>
    /// Projects the pointer ray onto the horizontal plane at the start marker's height. Example:
    /// origin y = 10, marker y = 1 and direction y = -0.5 give yDistance 9 and a factor of 9 / -0.5
    /// = -18. The point is then origin + 18 * direction, whose y is 1.
    /// </summary>
    public void UpdateMovementDrag(Ray r) {
        var yDistance = r.origin.y - MovementStart.transform.position.y;
        var currentPoint = r.origin - r.direction * (yDistance / r.direction.y);
        var dir = currentPoint - MovementStart.transform.position;
        var dist = dir.magnitude;
        var angle = PositionHelper.GetEulerYAngleFromDirection(dir);

        // Below 0.01 units the line is hidden, so a near-zero direction is never rotated or
        // normalized.
        if (dist > 0.01f) {
            MovementLine.SetActive(true);
            MovementLinePivot.transform.localRotation = Quaternion.Euler(0, angle, 0);
            // The line is 0.5 units shorter than the drag and ends 0.5 units back from the
            // pointer, which leaves room for the end marker. For example, a drag of 3 scales the
            // line to 2.5 on z.
            dist = Mathf.Max(0.01f, dist - 0.5f);
            MovementLine.transform.localScale = new Vector3(1, 1, dist);
            MovementLine.transform.position = currentPoint - dir.normalized * 
                Mathf.Max(0.01f, 0.5f);
        }else {
            MovementLine.SetActive(false);
        }

        // The end marker follows the pointer even while the line is hidden.
        MovementEnd.transform.position = currentPoint;
    }

    public Vector3 GetPlayerCellsCenterPosition() {
        return GetCellsCenterPosition(1);
    }
    public Vector3 GetEnemyCellsCenterPosition() {
        return GetCellsCenterPosition(2);
    }
    /// <summary>
    /// Returns the centre of the zone's bounding box on the x-z plane, with y forced to 0. For
    /// example, cells spanning x 0..3 and z 0..1 give (1.5, 0, 0.5).
    /// </summary>
    private Vector3 GetCellsCenterPosition(int zoneId) {
        var board = GetCellsByZone(zoneId);

        var minX = float.MaxValue;
        var maxX = float.MinValue;
        var minZ = float.MaxValue;
        var maxZ = float.MinValue;

        var count = 0;
        foreach (var cell in board) {
            if (cell.transform.position.x < minX) {
                minX = cell.transform.position.x;
            }

            if (cell.transform.position.x > maxX) {
                maxX = cell.transform.position.x;
            }

            if (cell.transform.position.z < minZ) {
                minZ = cell.transform.position.z;
            }

            if (cell.transform.position.z > maxZ) {
                maxZ = cell.transform.position.z;
            }

            count++;
        }

        var deltaCordX = maxX - minX;
        var deltaCordZ = maxZ - minZ;

        return new Vector3(minX + deltaCordX / 2, 0, minZ + deltaCordZ / 2);
    }

    public void HideMovementDrag() {
        MovementStart.SetActive(false);
        MovementEnd.SetActive(false);
        MovementLine.SetActive(false);
    }

    public void SetCanMove(bool canMove) {
        var color = canMove ? _canMoveColor : _cannotMoveColor;
        _movementLineRenderer.color = color;
        _movementStartRenderer.color = color;
        _movementEndRenderer.color = color;
    }

    /// <summary>
    /// Hits only the board layer. The collider sits on a child object that BoardCell.Start creates,
    /// so the BoardCell is looked up on the collider's parent.
    /// </summary>
    public BoardCell GetCellFromRaycast(Ray ray) {
        RaycastHit hitInfo;
        var result = default(BoardCell);
        if (Physics.Raycast(ray, out hitInfo, float.MaxValue, _layerMaskBoard)) {
            if (hitInfo.collider.transform.parent != null) {
                result = hitInfo.collider.transform.parent.GetComponent<BoardCell>();
                // Cells in column 2 and above are dropped, so only zone 1 cells come back from the
                // grid. Bench cells have column -1, so they pass.
                if ((result != null) && (result.Column > (_columns / 2) - 1)) {
                    result = null;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Each call gives the next zone to one player by writing the player's name on every cell of
    /// that zone. Once both zones are taken, further calls change nothing.
    /// </summary>
    public void ClaimZoneForPlayer(string playerName) {
        if (_unclaimedZones.Count > 0) {
            var zoneId = _unclaimedZones[0];
            _unclaimedZones.RemoveAt(0);

            foreach (var cell in GetCellsByZone(zoneId)) {
                cell.PlayerName = playerName;
            }
        }
    }

    /// <summary>
    /// These lazy iterators scan in column-major order, (0,0), (0,1), (1,0) and so on, and read the
    /// grid as it is when they are enumerated.
    /// </summary>
    public IEnumerable<BoardCell> GetAllOccupiedcells() {
        for (var column = 0; column < cells.GetLength(0); column++) {
            for (var row = 0; row < cells.GetLength(1); row++) {
                var cell = cells[column, row];
                if (cell.Content != null) yield return cell;
            }
        }
    }

    public IEnumerable<BoardCell> GetAllOccupiedcells(string playerName) {
        for (var column = 0; column < cells.GetLength(0); column++) {
            for (var row = 0; row < cells.GetLength(1); row++) {
                var cell = cells[column, row];
                if (cell.Content != null && cell.PlayerName == playerName) yield return cell;
            }
        }
    }

    /// <summary>
    /// Compares with ==, which for an interface type is reference equality. A null argument
    /// therefore returns the first empty cell in column-major order. Content that is not on the
    /// grid gives null.
    /// </summary>
    public BoardCell GetCellByContent(IBoardCellContent content) {
        for (var column = 0; column < cells.GetLength(0); column++) {
            for (var row = 0; row < cells.GetLength(1); row++) {
                var cell = cells[column, row];
                if (cell.Content == content) {
                    return cell;
                }
            }
        }

        return (BoardCell)null;
    }

    /// <summary>
    /// Bench seats are not in cells, so content on the bench can only be found here.
    /// </summary>
    public BoardCell GetBenchCellByContent(IBoardCellContent content) {
        return benchCells.FirstOrDefault(cell => cell.Content == content);
    }

    public BoardCell GetCellByPosition(int column, int row) {
        // Out-of-range coordinates give null instead of throwing.
        return (column >= 0 && column < cells.GetLength(0) && row >= 0 && row < cells.GetLength(1)) ? cells[column, row] : (BoardCell)null;
    }

    public IEnumerable<BoardCell> GetCellsByZone(int zone) {
        for (var column = 0; column < cells.GetLength(0); column++) {
            for (var row = 0; row < cells.GetLength(1); row++) {
                var cell = cells[column, row];
                if (cell.Zone == zone) yield return cell;
            }
        }
    }

    /// <summary>
    /// EBoardCellType.Null acts as a wildcard for the cell type; any other value also requires that
    /// exact type. Cells of zones nobody has claimed carry the name "-1".
    /// </summary>
    public IEnumerable<BoardCell> GetEmptyCellsByPlayerName(string playerName, EBoardCellType cellType = EBoardCellType.Null) {
        for (var column = 0; column < cells.GetLength(0); column++) {
            for (var row = 0; row < cells.GetLength(1); row++) {
                var cell = cells[column, row];
                if (cell.PlayerName == playerName && (cellType == EBoardCellType.Null || cell.Type == cellType) && cell.Content == null) yield return cell;
            }
        }
    }

    public IEnumerable<BoardCell> GetCellsByPlayerName(string playerName)
    {
        for (var column = 0; column < cells.GetLength(0); column++) {
            for (var row = 0; row < cells.GetLength(1); row++) {
                var cell = cells[column, row];
                if (cell.PlayerName == playerName) yield return cell;
            }
        }
    }

    public BoardCell GetEmptyBenchCell() {
        return benchCells.FirstOrDefault(cell => cell.Content == null);
    }

    public void EnableBoardCells(bool enable) {
        for (var column = 0; column < cells.GetLength(0); column++) {
            for (var row = 0; row < cells.GetLength(1); row++) {
                var cell = cells[column, row];
                cell.EnableColliderGO(enable);
            }
        }
    }

    /// <summary>
    /// Each Vector2 is read with x as the row and y as the column, so (1, 3) picks column 3, row 1.
    /// The found flag stops the column loop after the first match, and positions with no matching
    /// cell are ignored.
    /// </summary>
    public void EnableBoardCells(List<Vector2> cellsList, bool enable) {
        foreach (var cellPos in cellsList) {
            var found = false;
            for (var column = 0; column < cells.GetLength(0) && !found; column++) {
                for (var row = 0; row < cells.GetLength(1); row++) {
                    var cell = cells[column, row];
                    if (cell.Row == (int)cellPos.x && cell.Column == (int)cellPos.y) {
                        cell.EnableColliderGO(enable);
                        found = true;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gives the offset from the given cell to a fixed reference cell of its zone: row 1 of column
    /// 0 for zone 1, and row 1 of the last column for zone 2.
    /// </summary>
    public Vector3 GetCameraOffsetByCell(BoardCell cell) {
        BoardCell zoneCell = null;
        if (cell.Zone == 1) {
            zoneCell = cells[0, 1];
        } else if (cell.Zone == 2) {
            zoneCell = cells[_columns - 1, 1];
        }
        return zoneCell.transform.position - cell.transform.position;
    }

    /// <summary>
    /// Bench cells get column and row -1 and keep zone 0 and the default player name. They are
    /// stored outside cells, so grid queries and zone claims never see them.
    /// </summary>
    private void InitializeReinforcementBench(Transform anchor, List<Transform> bench) {
        for (var column = 0; column < _benchSeats; column++) {
            var cellGO = Instantiate(BoardCellPrefab) as GameObject;
            cellGO.transform.parent = anchor;
            cellGO.transform.position = bench[column].position;
            cellGO.name = "BenchCell_" + column;

            var boardCell = cellGO.GetComponent<BoardCell>();
            boardCell.Column = -1;
            boardCell.Row = -1;
            boardCell.Type = EBoardCellType.Bench;
            boardCell.Direction = BoardDirection.EBoardDirection.LEFT;

            benchCells[column] = boardCell;

            Destroy(bench[column].gameObject);
        }
    }
}
