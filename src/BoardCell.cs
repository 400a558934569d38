/*
 * Holds one board or bench position: its grid coordinates, zone, owner name, facing, cell type and
 * current content, plus a picking collider and a highlight sprite. Board.Init sets these
 * properties before Start runs. Start then derives the facing vector and builds the collider, so
 * the collider toggles have no effect until Start has run.
 */
using System;
using UnityEngine;

public class BoardCell : MonoBehaviour {
    private int _row;
    private int _column;

    private int _zone;

    private Vector2 _facingDirection;
    private BoardDirection.EBoardDirection _direction;

    [SerializeField]
    private TargetComponent _targetComponent;

    private EBoardCellType _cellType;

    private GameObject _sphereColliderGO;
    private SphereCollider _sphereCollider;
    private IBoardCellContent _content;

    /// <summary>
    /// "-1" marks a cell whose zone no player has claimed yet.
    /// </summary>
    private string _playerName = "-1";
    public int Row {
        get { return _row; }
        set { _row = value; }
    }
    public int Column {
        get { return _column; }
        set { _column = value; }
    }
    public int Zone {
        get { return _zone; }
        set { _zone = value; }
    }
    public string PlayerName {
        get { return _playerName; }
        set { _playerName = value; }
    }
    public Vector2 FacingDirection {
        get { return _facingDirection; }
        set { _facingDirection = value; }
    }
    public BoardDirection.EBoardDirection Direction {
        get { return _direction; }
        set { _direction = value; }
    }
    public EBoardCellType Type {
        get { return _cellType; }
        set { _cellType = value; }
    }
    public IBoardCellContent Content {
        get { return _content; }
        // Assigning a CharacterComponent also sets that character's Cell back to this cell. Other
        // content types are only stored.
        set {
            _content = value;
            if (_content is CharacterComponent) {
                ((CharacterComponent)_content).Cell = this;
            }
        }
    }

    public SpriteRenderer Circle;
    [SerializeField]
    private Color _highlightColor;
    [SerializeField]
    private Color _unhighlightColor;
    [SerializeField]
    private Color _blockedColor;

    private void Start() {
        // Board sets Direction before Start runs, so this derives FacingDirection from it.
        SetDirection(_direction);

        _sphereColliderGO = new GameObject("Collider");
        // The collider object takes the cell's layer so that Board's layer-masked raycast can hit
        // it. It starts disabled until EnableCollider turns it on.
        _sphereColliderGO.layer = gameObject.layer;
        _sphereColliderGO.ReParent(gameObject);
        _sphereCollider = _sphereColliderGO.AddComponent<SphereCollider>();
        _sphereCollider.radius = GameplayConfig.TILE_SIZE * 0.75f;
        _sphereCollider.enabled = false;

        // No-man's-land cells hide every child sprite, including the highlight circle.
        var renders = gameObject.GetComponentsInChildren<SpriteRenderer>();
        foreach (var render in renders) {
            if (Type == EBoardCellType.NoMansLand || Type == EBoardCellType.NoMansLand) {
                render.gameObject.SetActive(false);
            }
        }

        _targetComponent = GetComponent<TargetComponent>();
    }

    public void SetDirection(BoardDirection.EBoardDirection direction) {
        _direction = direction;
        _facingDirection = BoardDirection.ToVector(direction);
    }

    /// <summary>
    /// Other cell types keep whatever gizmo colour was set last.
    /// </summary>
    void OnDrawGizmosSelected() {
        switch (_cellType) {
            case EBoardCellType.RegularFront:
            case EBoardCellType.RegularBack:
                Gizmos.color = Color.green;
                break;
            case EBoardCellType.NoMansLand:
                Gizmos.color = Color.red;
                break;
        }
        Gizmos.DrawCube(transform.position, new Vector3(1.25f, 0, 1.25f));
    }

    public enum NoMansLandObstacle {
        None,
        Wall,
        Trench,
        Bridge
    }

    public void ActivateTarget(Color color, bool isDefending = false, bool isEmpty = false) {
        if (_targetComponent != null) {
            _targetComponent.ActivateTarget(color, isDefending, isEmpty);
        }
    }

    public void DeactivateTarget() {
        if (_targetComponent != null) {
            _targetComponent.DeactivateTarget();
        }
    }

    /// <summary>
    /// blocked takes precedence over highlight.
    /// </summary>
    public void Highlight(bool highlight,bool blocked)
    {
        if(blocked)
        {
            Circle.color = _blockedColor;
        }
        else if(highlight)
        {
            Circle.color = _highlightColor;
        }
        else
        {
            Circle.color = _unhighlightColor;
        }
    }

    /// <summary>
    /// Both toggles do nothing until Start has created the collider. This one switches the collider
    /// component; EnableColliderGO switches the whole collider object.
    /// </summary>
    public void EnableCollider(bool enabled) {
        if (_sphereCollider != null)
            _sphereCollider.enabled = enabled;
    }

    public void EnableColliderGO(bool enabled) {
        if (_sphereCollider != null)
            _sphereColliderGO.SetActive(enabled);
    }

    /// <summary>
    /// A cell holding a defeated character is valid for any player. Otherwise the cell must be
    /// empty or hold a character, and must belong to the given player. Any other content is never
    /// valid.
    /// </summary>
    public bool isValidForMovement(string playerName) {
        if(Content is CharacterComponent )
        {
            var character = Content as CharacterComponent;
            if (character.IsDefeated()) 
                return true;
        }
        return (Content == null || Content is CharacterComponent) && _playerName == playerName;
    }
}
