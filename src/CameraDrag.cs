/*
 * Turns single-finger drags into two scroll values, _scrollingX and _scrollingY, nominally 0 to 1,
 * and turns them into a camera pose by blending six configured edge poses. Update feeds per-frame
 * touch deltas through ApplyMovement. After release, it applies decaying momentum or starts
 * LeanTween bounces that ease overshoot back into 0..1. Every path ends in UpdatePosition, which
 * clamps the values and moves the camera. Nothing runs until Settings is assigned, and
 * UpdatePosition needs the camera fetched in Start.
 */
using System;
using UnityEngine;

public class CameraDrag : MonoBehaviour
{
	[Serializable]
	public class CameraDragSettings
	{
		[Serializable]
		public class Edges
		{
			public Vector3 Position;

			public Vector3 LookAt;

			public float fov;
		}

		public Edges TopLeftEdge;

		public Edges TopRightEdge;

		public Edges BottomLeftEdge;

		public Edges BottomRightEdge;

		public Edges ZoomOutLeftEdge;

		public Edges ZoomOutRightEdge;

		/// <summary>
		/// Fraction of momentum speed removed per second; with 8 and a 0.02 s frame, each frame
		/// keeps 84 percent of the speed.
		/// </summary>
		public float MomentumDeceleration = 8f;

		public LeanTweenType EaseType = LeanTweenType.easeOutCubic;

		public float EaseTime = 0.3f;

		public float EdgeTreshold = 0.2f;

		/// <summary>
		/// Share of the scroll Y range given to the lower band between the ZoomOut and Bottom
		/// edges; the upper band gets the rest.
		/// </summary>
		public float ZoomOutRatio = 0.3f;

		public float ScrollingSpeedX = 0.01f;

		public float ScrollingSpeedY = 0.01f;

		public float CamDistance = 300f;

		public float StartingX = 0.5f;

		public float StartingY = 0.3f;

		public bool zoomingOnY;
	}

	private float initialX;

	private float initialY;

	private float offsetX;

	private float offsetY;

	private float x;

	private float y;

	private Camera worldCamera;

	private int _horizontalTweenId;

	private int _verticalTweenId;

	private bool _isHorizontalBouncing;

	private bool _isVerticalBouncing;

	private float _scrollingX;

	private float _scrollingY;

	/// <summary>
	/// Per-frame drag velocities of the two latest frames; _speed, their mean, becomes the momentum
	/// after release.
	/// </summary>
	private Vector2 _lastLastSpeed = Vector2.zero;

	private Vector2 _lastSpeed = Vector2.zero;

	private Vector2 _speed = Vector2.zero;

	private CameraDragSettings _settings;

	private Lorrorio.SabersEdge.WorldMap.IWorldMapEventDispatcher _worldMapEventDispatcher;

	public CameraDragSettings Settings
	{
		get
		{
			return _settings;
		}
		set
		{
			_settings = value;
			Reset();
		}
	}

	public Lorrorio.SabersEdge.WorldMap.IWorldMapEventDispatcher WorldMapEventDispatcher
	{
		get
		{
			return _worldMapEventDispatcher;
		}
		set
		{
			// Each assignment adds all four listeners to the new dispatcher; OnDestroy removes
			// them only from the dispatcher held at that time.
			_worldMapEventDispatcher = value;
			_worldMapEventDispatcher.OnScreenOpened.AddListener(OnMenuOpened);
			_worldMapEventDispatcher.OnScreenClosed.AddListener(OnMenuClosed);
			_worldMapEventDispatcher.OnPrefightOpened.AddListener(OnScreenOpened);
			_worldMapEventDispatcher.OnPrefightClosed.AddListener(OnScreenClosed);
		}
	}

	private void Start()
	{
		worldCamera = GetComponent<Camera>();
	}

	private void OnDestroy()
	{
		if (_worldMapEventDispatcher != null)
		{
			_worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnMenuOpened);
			_worldMapEventDispatcher.OnScreenClosed.RemoveListener(OnMenuClosed);
			_worldMapEventDispatcher.OnPrefightOpened.RemoveListener(OnScreenOpened);
			_worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnScreenClosed);
		}
	}

	private void Reset()
	{
		_scrollingX = _settings.StartingX;
		_scrollingY = _settings.StartingY;
		UpdatePosition();
	}

	public void LookAtPosition(Vector3 position)
	{
		// The position goes through the inverse of UpdatePosition's band mapping; the result is
		// limited only when UpdatePosition clamps it.
		Vector2 scrollingValueForPosition = GetScrollingValueForPosition(position);
		_scrollingX = scrollingValueForPosition.x;
		_scrollingY = scrollingValueForPosition.y;
		UpdatePosition();
	}

	private void Update()
	{
		if (_settings == null)
		{
			return;
		}
		// A new touch only records its start point and stops any bounce tween, so the drag takes
		// over from a running ease.
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			initialX = Mathf.Clamp(Input.GetTouch(0).position.x, 0f, base.camera.pixelWidth) / base.camera.pixelWidth;
			initialY = Mathf.Clamp(Input.GetTouch(0).position.y, 0f, base.camera.pixelHeight) / base.camera.pixelHeight;
			CancelBouncingTweens();
		}
		else if (Input.touchCount > 0 && Input.GetTouch(0).phase != TouchPhase.Began)
		{
			if (Input.touchCount == 1)
			{
				_settings.zoomingOnY = false;
			}
			else
			{
				_settings.zoomingOnY = true;
			}
			// The position is clamped to the camera's pixel rectangle and normalized, e.g. x=540
			// on a 1080-pixel-wide view gives 0.5.
			x = Mathf.Clamp(Input.GetTouch(0).position.x, 0f, base.camera.pixelWidth) / base.camera.pixelWidth;
			y = Mathf.Clamp(Input.GetTouch(0).position.y, 0f, base.camera.pixelHeight) / base.camera.pixelHeight;
			ApplyMovement(x, y);
		}
		else
		{
			// With no touch, an axis outside 0..1 gets one tween to the nearest bound; the flag
			// blocks a second tween until completion or cancel clears it.
			if (!_isHorizontalBouncing)
			{
				if (_scrollingX < 0f)
				{
					_horizontalTweenId = LeanTween.value(base.gameObject, OnUpdateX, _scrollingX, 0f, _settings.EaseTime).setEase(_settings.EaseType).setOnComplete(HorizontalTweenComplete)
						.id;
					_isHorizontalBouncing = true;
				}
				else if (_scrollingX > 1f)
				{
					_horizontalTweenId = LeanTween.value(base.gameObject, OnUpdateX, _scrollingX, 1f, _settings.EaseTime).setEase(_settings.EaseType).setOnComplete(HorizontalTweenComplete)
						.id;
					_isHorizontalBouncing = true;
				}
			}
			if (!_isVerticalBouncing)
			{
				if (_scrollingY < 0f)
				{
					_verticalTweenId = LeanTween.value(base.gameObject, OnUpdateY, _scrollingY, 0f, _settings.EaseTime).setEase(_settings.EaseType).setOnComplete(VerticalTweenComplete)
						.id;
					_isVerticalBouncing = true;
				}
				else if (_scrollingY > 1f)
				{
					_verticalTweenId = LeanTween.value(base.gameObject, OnUpdateY, _scrollingY, 1f, _settings.EaseTime).setEase(_settings.EaseType).setOnComplete(VerticalTweenComplete)
						.id;
					_isVerticalBouncing = true;
				}
			}
			// Momentum glides only on axes that are not bouncing; a speed at or below 1e-6, or a
			// running bounce, zeroes it, so it cannot resume after the bounce.
			bool moved = false;
			if (!_isHorizontalBouncing && Math.Abs(_speed.x) > 1E-06f)
			{
				_speed.x -= _speed.x * Time.deltaTime * _settings.MomentumDeceleration;
				_scrollingX += _speed.x * Time.deltaTime;
				moved = true;
			}
			else
			{
				_speed.x = 0f;
			}
			if (!_isVerticalBouncing && Math.Abs(_speed.y) > 1E-06f)
			{
				_speed.y -= _speed.y * Time.deltaTime * _settings.MomentumDeceleration;
				_scrollingY += _speed.y * Time.deltaTime;
				moved = true;
			}
			else
			{
				_speed.y = 0f;
			}
			if (moved)
			{
				UpdatePosition();
			}
		}
	}

	private void OnUpdateX(float val)
	{
		_scrollingX = val;
		UpdatePosition();
	}

	private void OnUpdateY(float val)
	{
		_scrollingY = val;
		UpdatePosition();
	}

	/// <summary>
	/// The bands split at BottomLeftEdge's Z, using only left-edge Z values; with ratio 0.3, a Z
	/// halfway up the upper band gives 0.5*0.7+0.3=0.65. X is the fraction between left and right
	/// edge X interpolated at that depth.
	/// </summary>
	private Vector2 GetScrollingValueForPosition(Vector3 position)
	{
		float scrollingX;
		float scrollingY;
		if (position.z >= _settings.BottomLeftEdge.Position.z)
		{
			scrollingY = (position.z - _settings.BottomLeftEdge.Position.z) / (_settings.TopLeftEdge.Position.z - _settings.BottomLeftEdge.Position.z);
			float leftX = Vector3.Lerp(_settings.BottomLeftEdge.Position, _settings.TopLeftEdge.Position, scrollingY).x;
			float rightX = Vector3.Lerp(_settings.BottomRightEdge.Position, _settings.TopRightEdge.Position, scrollingY).x;
			scrollingY = scrollingY * (1f - _settings.ZoomOutRatio) + _settings.ZoomOutRatio;
			scrollingX = (position.x - leftX) / (rightX - leftX);
		}
		else
		{
			scrollingY = (position.z - _settings.ZoomOutLeftEdge.Position.z) / (_settings.BottomLeftEdge.Position.z - _settings.ZoomOutLeftEdge.Position.z);
			float zoomOutLeftX = Vector3.Lerp(_settings.ZoomOutLeftEdge.Position, _settings.BottomLeftEdge.Position, scrollingY).x;
			float zoomOutRightX = Vector3.Lerp(_settings.ZoomOutRightEdge.Position, _settings.BottomRightEdge.Position, scrollingY).x;
			scrollingY *= _settings.ZoomOutRatio;
			scrollingX = (position.x - zoomOutLeftX) / (zoomOutRightX - zoomOutLeftX);
		}
		return new Vector2(scrollingX, scrollingY);
	}

	private void ApplyMovement(float x, float y)
	{
		// The finger delta is inverted, so dragging left raises _scrollingX; going from 0.5 to 0.4
		// gives offsetX 0.1, which at speed 0.01 is a step of 0.001.
		offsetX = initialX - x;
		offsetY = initialY - y;
		initialX = x;
		initialY = y;
		_scrollingX += offsetX * _settings.ScrollingSpeedX;
		_scrollingY += offsetY * _settings.ScrollingSpeedY;
		_lastLastSpeed = _lastSpeed;
		_lastSpeed = new Vector2(offsetX, offsetY) / Time.deltaTime;
		_speed = (_lastLastSpeed + _lastSpeed) / 2f;
		UpdatePosition();
	}

	private void UpdatePosition()
	{
		if (_scrollingX < -_settings.EdgeTreshold)
		{
			_scrollingX = -_settings.EdgeTreshold;
		}
		if (_scrollingX > 1f + _settings.EdgeTreshold)
		{
			_scrollingX = 1f + _settings.EdgeTreshold;
		}
		if (_scrollingY < -_settings.EdgeTreshold)
		{
			_scrollingY = -_settings.EdgeTreshold;
		}
		if (_scrollingY > 1f + _settings.EdgeTreshold)
		{
			_scrollingY = 1f + _settings.EdgeTreshold;
		}
		// The scroll Y range splits at ZoomOutRatio, so the Bottom edges join the two bands;
		// overshoot outside 0..1 gives negative weights that extrapolate past the edge poses.
		float upperBandHeight = 1f - _settings.ZoomOutRatio;
		float zoomOutRatio = _settings.ZoomOutRatio;
		float topLeftWeight;
		float topRightWeight;
		float bottomLeftWeight;
		float bottomRightWeight;
		float zoomOutLeftWeight;
		float zoomOutRightWeight;
		// This is a bilinear blend within one band only, so the six weights always sum to 1.
		// Example: y=0.65 and ratio 0.3 give upperBandY=0.5, so each top and bottom corner gets 0.5
		// times its x share.
		if (_scrollingY > zoomOutRatio)
		{
			float upperBandY = (_scrollingY - zoomOutRatio) / upperBandHeight;
			topLeftWeight = (1f - _scrollingX) * upperBandY;
			topRightWeight = _scrollingX * upperBandY;
			bottomLeftWeight = (1f - _scrollingX) * (1f - upperBandY);
			bottomRightWeight = _scrollingX * (1f - upperBandY);
			zoomOutLeftWeight = 0f;
			zoomOutRightWeight = 0f;
		}
		else
		{
			float lowerBandY = _scrollingY / zoomOutRatio;
			topLeftWeight = 0f;
			topRightWeight = 0f;
			bottomLeftWeight = (1f - _scrollingX) * lowerBandY;
			bottomRightWeight = _scrollingX * lowerBandY;
			zoomOutLeftWeight = (1f - _scrollingX) * (1f - lowerBandY);
			zoomOutRightWeight = _scrollingX * (1f - lowerBandY);
		}
		Vector3 focus = _settings.TopLeftEdge.Position * topLeftWeight + _settings.TopRightEdge.Position * topRightWeight + _settings.BottomLeftEdge.Position * bottomLeftWeight + _settings.BottomRightEdge.Position * bottomRightWeight + _settings.ZoomOutLeftEdge.Position * zoomOutLeftWeight + _settings.ZoomOutRightEdge.Position * zoomOutRightWeight;
		// Look directions are normalized before and after blending, so edge LookAt lengths do not
		// matter; a straight-down look with CamDistance 300 puts the camera 300 units above the
		// focus.
		Vector3 lookAt = _settings.TopLeftEdge.LookAt.normalized * topLeftWeight + _settings.TopRightEdge.LookAt.normalized * topRightWeight + _settings.BottomLeftEdge.LookAt.normalized * bottomLeftWeight + _settings.BottomRightEdge.LookAt.normalized * bottomRightWeight + _settings.ZoomOutLeftEdge.LookAt.normalized * zoomOutLeftWeight + _settings.ZoomOutRightEdge.LookAt.normalized * zoomOutRightWeight;
		float fov = _settings.TopLeftEdge.fov * topLeftWeight + _settings.TopRightEdge.fov * topRightWeight + _settings.BottomLeftEdge.fov * bottomLeftWeight + _settings.BottomRightEdge.fov * bottomRightWeight + _settings.ZoomOutLeftEdge.fov * zoomOutLeftWeight + _settings.ZoomOutRightEdge.fov * zoomOutRightWeight;
		base.transform.position = focus + -lookAt.normalized * _settings.CamDistance;
		base.transform.LookAt(focus + lookAt);
		worldCamera.fieldOfView = fov;
	}

	private void HorizontalTweenComplete()
	{
		_isHorizontalBouncing = false;
	}

	private void VerticalTweenComplete()
	{
		_isVerticalBouncing = false;
	}

	/// <summary>
	/// Clearing the flags lets Update start fresh bounces once the touch ends.
	/// </summary>
	private void CancelBouncingTweens()
	{
		if (_isHorizontalBouncing)
		{
			LeanTween.cancel(base.gameObject, _horizontalTweenId);
			_isHorizontalBouncing = false;
		}
		if (_isVerticalBouncing)
		{
			LeanTween.cancel(base.gameObject, _verticalTweenId);
			_isVerticalBouncing = false;
		}
	}

	private Vector3 GetWorldPos(float x, float y)
	{
		Ray ray = base.camera.ViewportPointToRay(new Vector3(x, y, 0f));
		Plane plane = new Plane(Vector3.up, Vector3.zero);
		float enter;
		plane.Raycast(ray, out enter);
		return ray.GetPoint(enter);
	}

	private void OnMenuOpened(MenuType menu)
	{
		OnScreenOpened();
	}

	private void OnMenuClosed(MenuType menu)
	{
		OnScreenClosed();
	}

	/// <summary>
	/// Menu and prefight screens share these handlers: opening disables map gestures, and closing
	/// resets the camera to its starting scroll values before re-enabling them.
	/// </summary>
	private void OnScreenOpened()
	{
		Lorrorio.SabersEdge.WorldMap.WorldUtils.ToggleSagaMapGestures(false);
	}

	private void OnScreenClosed()
	{
		Reset();
		Lorrorio.SabersEdge.WorldMap.WorldUtils.ToggleSagaMapGestures(true);
	}
}
