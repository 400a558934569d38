/*
 * Each frame, routes the first active touch to one of two handlers. In top view it goes to the
 * stage's movement drag; otherwise it goes to the grid's connectivity controller. A start position
 * and a last position are kept per finger, so each grid drag receives the segment moved since the
 * previous frame. The touch table is cleared when inputs are blocked, when the component is
 * disabled, or when the view mode flips, so a drag never carries over from one mode to the other.
 */
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.Social;
using Lorrorio.SabersEdge.Data;

public class InGameInputs : MonoBehaviour {
	private bool _inTopView;
	private GridComponent _grid;
	private StageManager _stageManager;
	private bool _inputsBlocked;
	public float MaxScreenPctDistForTap = 5.0f;
	public float MaxTimeForTap = 0.5f;

	private readonly Dictionary<int,TouchInfo> _touches = new Dictionary<int,TouchInfo>();

	void Awake()
	{
		_grid = GetComponent<GridComponent>();
	}
	void Start () 
	{
        GameplayManager mgr = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		_stageManager = mgr.StageManager;
	}

	public void BlockInputs(bool block)
	{
		_inputsBlocked = block;
		if (_inputsBlocked)
			_touches.Clear ();
	}

	void OnEnable()
	{
		_inTopView = false;
	}
	// Update is called once per frame
	void Update () 
	{
		if(_inputsBlocked)
			return;
		
		// Resetting on a view switch stops a finger that began in one mode from being treated as a
		// drag in the other.
		if (_inTopView != _stageManager.InTopView) {
			_touches.Clear ();
			_inTopView = _stageManager.InTopView;
		}

		if (Input.touchCount >= 1) {

			// Only touches[0] is processed; any additional fingers are ignored.
			Touch touch = Input.touches [0];
			switch (touch.phase) {
			case TouchPhase.Began:
					// Drops a stale entry for the same finger id, so the Add below cannot throw on
					// a duplicate key.
					if (_touches.ContainsKey (touch.fingerId))
				{
					_touches.Remove (touch.fingerId);
				}
				TouchInfo startInfo = new TouchInfo();
				startInfo.startTime = Time.time;
				startInfo.startPosition = touch.position;
				startInfo.lastPosition = startInfo.startPosition;
				_touches.Add (touch.fingerId, startInfo);
				if (_inTopView)
				{
					_stageManager.StartMovementDrag(startInfo.startPosition);
				}
				else
				{
					_grid.ConnectivityController.OnFingerDown (startInfo.startPosition, touch.fingerId);
				}
				break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				{
					if(_inTopView)
					{
						_stageManager.EndMovementDrag (touch.position);
					}
					else
					{
						_grid.ConnectivityController.OnFingerUp (touch.fingerId);
					}
					TouchInfo endInfo;
					if (_touches.TryGetValue (touch.fingerId, out endInfo))
					{
						_touches.Remove (touch.fingerId);
					}
					break;
				}
			case TouchPhase.Moved:
			{
					if(_inTopView)
					{
						_stageManager.UpdateMovementDrag (touch.position);
					}
					else
					{
						TouchInfo info;
						if (_touches.TryGetValue (touch.fingerId, out info)) {
							
							_grid.ConnectivityController.Drag (touch.fingerId, info.lastPosition, touch.position);
							info.lastPosition = touch.position;
							_touches [touch.fingerId] = info;
						}
					}
				break;
			}
			}
		}
	}

	void OnDisable()
	{
		_touches.Clear ();
	}
	
}
