/*
 * A plunger that slides its sprite along local x between 0 and Length. Move either snaps it into
 * place or starts an accelerating animation. FixedUpdate advances that animation by a signed time
 * step, so it runs forward toward the extended end or backward toward 0. The shadow follows with a
 * fixed offset, computed once from the plunger's rotation.
 */
using UnityEngine;

public class Plunger : Entity
{
    public float Acceleration = 250;
    public float Deacceleration = 500;
    public float MaxVelocity = 500;
    public float Length = 70;

    public PackedSprite SpriteBase;
    public PackedSprite SpriteBaseShadow;

    bool _End;
    LinearPointAnim _Anim;
    float _Sign;
    Vector3 _ShadowOffset;
    
    void Awake()
    {
        _Anim = new LinearPointAnim();
    }

    override protected void Start()
    {
        base.Start();
        float angle = transform.localEulerAngles.z;
        _ShadowOffset = GetShadowOffset(angle);
        SpriteBaseShadow.transform.localPosition = _ShadowOffset;
        // Move may set _End before Start runs, so the initial placement follows it.
        Place(_End ? Length : 0);
    }

    void FixedUpdate()
    {
        if (_Anim.IsAnimating)
        {
            // A negative step while retracting runs the animation backwards.
            _Anim.Update(_Sign * Time.fixedDeltaTime);
            Place(_Anim.Position);
        }
    }

    private void Place(float posX)
    {
        Vector3 pos = Sprite.transform.localPosition;
        pos.x = posX;
        Sprite.transform.localPosition = pos;

        pos = Vector3.zero;
        pos.x = posX;
        // The shadow sits at the same x plus the precomputed offset. If Place runs before Start,
        // that offset is still zero.
        pos += _ShadowOffset;
        SpriteShadow.transform.localPosition = pos;
    }

    public void Move(bool end, bool immediate)
    {
        _End = end;
        if (immediate)
        {
            Place(end ? Length : 0);
            return;
        }
        SoundName sound = end ? SoundName.PlungerOut : SoundName.PlungerIn;
        Sound.Play(sound);
        _Sign = end ? 1 : -1;
        // If an animation is already running, only _Sign changes, so a reversal continues from the
        // current position.
        if (!_Anim.IsAnimating)
        {
            _Anim.Start(Acceleration, Deacceleration, MaxVelocity, Length);
            if (!end)
                _Anim.End();
        }
    }
}
