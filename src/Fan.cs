/*
 * A switchable fan that pushes falling bodies along its up axis. Its animation framerate moves by
 * StepFramerate each frame, toward MaxFramerate while Work is on and toward zero while it is off.
 * That framerate also sets the bubble alpha and the push strength, so the fan spins up and winds
 * down gradually. The Go and Stop buttons toggle Work through ChangeState, which swaps the visible
 * button and starts or stops the audio.
 */
using UnityEngine;

public class Fan : Entity
{
    const float StepFramerate = 3;
    const float MaxFramerate = 60;

    public UIButton ButtonGo;
    public UIButton ButtonStop;
    public PackedSprite SpriteMount;
    public PackedSprite SpriteMountShadow;
    public PackedSprite SpriteBubbles;
    public bool Work;

    float _Distance;
    float _Framerate;

    public float ForceCoef = 1;

    void Awake()
    {
        // The capsule height is used as the fan's reach, so the collider must be a
        // CapsuleCollider.
        _Distance = (collider as CapsuleCollider).height;
    }

    void PlayFan()
    {
        audio.volume = Sound.GetVolume();
        audio.Play();
    }

    override protected void Start()
    {
        base.Start();
        float angle = transform.localEulerAngles.z;
        Vector3 offset = GetShadowOffset(angle);
        SpriteMountShadow.transform.localPosition = offset;
        ChangeState(Work, true);
    }

    void Update()
    {
        // Example: from 0 with Work on, 20 frames of +3 reach 60. After that the clamp keeps the
        // value equal, and SetupSprites is no longer called.
        float framerate = Work ?
            _Framerate + StepFramerate : _Framerate - StepFramerate;
        framerate = Mathf.Clamp(framerate, 0, MaxFramerate);
        if (framerate != _Framerate)
        {
            _Framerate = framerate;
            SetupSprites();
        }
    }

    void SetupSprites()
    {
        Sprite.SetFramerate(_Framerate);
        SpriteShadow.SetFramerate(_Framerate);

        Color color = Color.white;
        // Bubble opacity follows speed, so 30 fps gives alpha 0.5.
        color.a = _Framerate / MaxFramerate;
        SpriteBubbles.SetColor(color);
    }

    void OnTriggerStay(Collider other)
    {
        if (!Work)
            return;
        
        Rigidbody r = other.rigidbody;
        // A body whose collider sits on a child falls back to the parent's rigidbody. Only dynamic
        // bodies (gravity on, not kinematic) are pushed.
        if (r == null && other.transform.parent != null)
            r = other.transform.parent.rigidbody;
        if (r != null && r.useGravity && !r.isKinematic)
        {
            Vector3 d = r.transform.position - transform.position;
            float mag = d.magnitude;
            // coefDist falls linearly from 1 at the fan's position to 0 at _Distance, then scales
            // by the current speed fraction.
            float coefDist = 1 - Mathf.Clamp(mag / _Distance, 0, 1);
            coefDist *= _Framerate / MaxFramerate;
            
            // Physics.gravity.y is negative, so the minus sign points the force along
            // transform.up. With ForceCoef 1, full speed, zero distance and a vertical up axis,
            // the force exactly cancels the body's weight.
            Vector3 force = // F = m * g
                -ForceCoef * coefDist * r.mass * Physics.gravity.y * transform.up;
            r.AddForce(force);
        }
    }

    void ChangeState(bool newState, bool immediate)
    {
        Work = newState;
        ButtonGo.Hide(Work);
        ButtonStop.Hide(!Work);
        if (immediate)
        {
            // Immediate sets the speed at once, as Start does; otherwise Update ramps it.
            _Framerate = Work ? MaxFramerate : 0;
        }
        if (Work)
        {
            PlayFan();
        }
        else
        {
            audio.Stop();
        }
        SetupSprites();
    }

    /// <summary>
    /// Only silences or resumes the audio. The ramping in Update and the push in OnTriggerStay
    /// carry on.
    /// </summary>
    public void Pause(bool value)
    {
        if (value)
        {
            audio.Stop();
        }
        else
        {
            if (Work)
            {
                PlayFan();
            }
        }
    }

    void OnGo()
    {
        Sound.Play(SoundName.FanOn);
        ChangeState(true, false);
    }

    void OnStop()
    {
        Sound.Play(SoundName.FanOff);
        ChangeState(false, false);
    }
}
