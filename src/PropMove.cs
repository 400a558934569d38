/*
 * Moves a prop from an origin to a destination at constant speed, either along a straight line or
 * along an arc raised by a sine curve. The caller must call Start, then call Update every frame
 * and poll Completed; nothing moves before Start.
 */
using UnityEngine;

public class PropMove
{
    public enum ETrajectoryType
    {
        DEFAULT,
        ARC,
    };

    private readonly GameObject _prop;
    private readonly Vector3 _origin;
    private readonly Vector3 _destination;
    private readonly float _distance;
    private readonly float _speed;
    private readonly ETrajectoryType _type;
    private readonly float _arcHeight;

    private bool _started;
    private bool _completed;

    private float _timeOrigin;

    public PropMove(GameObject prop, Vector3 origin, Vector3 destination, float speed, ETrajectoryType type = ETrajectoryType.DEFAULT, float arcHeight = 2.5f)
	{
		_prop = prop;
		_origin = origin;
		_destination = destination;
		_speed = speed;
		_timeOrigin = 0;

		// Distance is fixed at construction; a zero distance makes the first Update after Start
		// complete at once, without dividing.
		_distance = Vector3.Distance(_origin, _destination);
        _type = type;
        _arcHeight = arcHeight;
	}

	public bool Completed { get { return _completed; } }

	public void Start()
    {
        _started = true;
		_timeOrigin = Time.time;
	}

    public void Update()
	{
        if (!_completed && _started)
        {
            // Progress comes from elapsed time, not frame count. With speed 10 and distance 5,
            // after 0.25 s dist is 2.5 and t is 0.5, and an ARC prop is lifted by 2.5 × sin(π/2) =
            // 2.5 at the default height.
            float dist = (Time.time - _timeOrigin) * _speed;

            if (dist >= _distance)
            {
                // Completion only sets the flag; the prop keeps the position the last frame gave
                // it.
                _completed = true;
            }
            else
            {
                float t = dist / _distance;
                Vector3 position = Vector3.Lerp(_origin, _destination, t);
                if (_type == ETrajectoryType.ARC)
                {
                    position.y += _arcHeight * Mathf.Sin((Mathf.Clamp01(t)) * Mathf.PI);
                    _prop.transform.position = new Vector3(position.x, position.y, position.z);
                }
                else if (_type == ETrajectoryType.DEFAULT)
                {
                    _prop.transform.position = position;
                }
            }
        }
	}
}
