using UnityEngine;

/// <summary>
/// A point's motion from 0 to a length: it speeds up to the top velocity, runs at it, then slows
/// to stop at the length. A run too short for the top velocity turns at the speed where both
/// ramps meet.
/// </summary>
public class LinearPointAnim
{
    float _Acceleration;
    float _Deceleration;
    float _Velocity;
    float _Length;
    float _AccelerationTime;
    float _CruiseTime;
    float _TotalTime;
    float _Time;
    bool _Animating;

    public void Start(float acceleration, float deceleration, float maxVelocity, float length)
    {
        _Acceleration = acceleration;
        _Deceleration = deceleration;
        _Length = length;
        // Length that both ramps take per squared velocity.
        float ramps = 1 / (2 * acceleration) + 1 / (2 * deceleration);
        _Velocity = maxVelocity;
        if (maxVelocity * maxVelocity * ramps > length)
        {
            _Velocity = Mathf.Sqrt(length / ramps);
        }
        _AccelerationTime = _Velocity / acceleration;
        _CruiseTime = (length - _Velocity * _Velocity * ramps) / _Velocity;
        _TotalTime = _AccelerationTime + _CruiseTime + _Velocity / deceleration;
        _Time = 0;
        _Animating = true;
    }

    public void End()
    {
        _Time = _TotalTime;
    }

    /// <summary>
    /// Moves along the motion's time; a negative dt runs it backward. It stops animating at the
    /// end it runs toward.
    /// </summary>
    public void Update(float dt)
    {
        _Time = Mathf.Clamp(_Time + dt, 0, _TotalTime);
        if ((dt > 0 && _Time == _TotalTime) || (dt < 0 && _Time == 0))
        {
            _Animating = false;
        }
    }

    public bool IsAnimating
    {
        get
        {
            return _Animating;
        }
    }

    public float Position
    {
        get
        {
            if (_Time <= _AccelerationTime)
            {
                return _Acceleration * _Time * _Time / 2;
            }
            if (_Time <= _AccelerationTime + _CruiseTime)
            {
                return _Velocity * _AccelerationTime / 2 + _Velocity * (_Time - _AccelerationTime);
            }
            float left = _TotalTime - _Time;
            return _Length - _Deceleration * left * left / 2;
        }
    }
}
