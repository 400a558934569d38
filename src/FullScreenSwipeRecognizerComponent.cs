/*
 * Detects quick full-screen swipes from the first touch and raises SwipeEvent with their
 * direction. A touch opens a window of _maxTime seconds. While it is open, moving more than
 * _distanceRatio of the screen along an axis fires once and ends the swipe. Init must supply the
 * camera whose pixel size scales the distances.
 */
using UnityEngine;

public class FullScreenSwipeRecognizerComponent : MonoBehaviour
{
	public enum SwipeDirection
	{
		Left,
		Right,
		Up,
		Down
	}

	private Vector2 _startPosition;

	private float _timeLeft;

	private bool _inSwipe;

	private Camera _camera;

	[SerializeField]
	private float _distanceRatio = 0.2f;

	[SerializeField]
	private float _maxTime = 0.2f;

	private FullScreenSwipeEvent _swipeEvent = new FullScreenSwipeEvent();

	public FullScreenSwipeEvent SwipeEvent
	{
		get
		{
			return _swipeEvent;
		}
	}

	public void Init(Camera camera)
	{
		_camera = camera;
	}

	private bool HasInput()
	{
		return Input.touchCount > 0;
	}

	private bool IsBeganInput()
	{
		return Input.GetTouch(0).phase == TouchPhase.Began;
	}

	private bool IsEndedInput()
	{
		return Input.GetTouch(0).phase == TouchPhase.Ended;
	}

	private Vector2 InputPosition()
	{
		return Input.GetTouch(0).position;
	}

	private void Update()
	{
		if (!HasInput())
		{
			return;
		}
		if (IsBeganInput())
		{
			// Time running out clears _inSwipe, so a slow drag never fires even if it later
			// travels far.
			_timeLeft = _maxTime;
			_startPosition = InputPosition();
			_inSwipe = true;
		}
		else if (IsEndedInput())
		{
			_inSwipe = false;
		}
		else
		{
			if (!_inSwipe)
			{
				return;
			}
			_timeLeft -= Time.deltaTime;
			// With ratio 0.2 on a 1080-pixel-wide view, 216 pixels of horizontal travel inside the
			// window fires; horizontal directions are checked before vertical ones.
			if (_timeLeft > 0f)
			{
				Vector2 vector = InputPosition() - _startPosition;
				float width = _camera.pixelWidth;
				float height = _camera.pixelHeight;
				if (vector.x / width < -_distanceRatio)
				{
					OnSwipe(SwipeDirection.Left);
				}
				else if (vector.x / width > _distanceRatio)
				{
					OnSwipe(SwipeDirection.Right);
				}
				else if (vector.y / height > _distanceRatio)
				{
					OnSwipe(SwipeDirection.Up);
				}
				else if (vector.y / height < -_distanceRatio)
				{
					OnSwipe(SwipeDirection.Down);
				}
			}
			else
			{
				_inSwipe = false;
			}
		}
	}

	private void OnSwipe(SwipeDirection swipeDirection)
	{
		_inSwipe = false;
		if (_swipeEvent != null)
		{
			_swipeEvent.Invoke(swipeDirection);
		}
	}
}
