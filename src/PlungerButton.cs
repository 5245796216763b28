/*
 * A floor button that toggles when a dynamic body enters its trigger. It flips Out, shifts its
 * sprite and shadow, plays a press sound, and drives the linked Plunger to extend or retract.
 * Start applies the initial Out state immediately, with no sound or animation.
 */
using UnityEngine;

public class PlungerButton : Entity
{
    public PackedSprite SpriteBase;
    public PackedSprite SpriteBaseShadow;
    public Plunger Plunger;
    public bool Out;
    
    override protected void Start()
    {
        base.Start();
        ChangeState(Out, true);
    }

    void ChangeState(bool newState, bool immediate)
    {
        Out = newState;
        // When Out, the sprite sits 8 units lower on y. The shadow gets the same shift plus the
        // rotation-based shadow offset.
        float offset = Out ? -8 : 0;
        Vector3 pos = Sprite.transform.localPosition;
        pos.y = offset;
        Sprite.transform.localPosition = pos;

        float angle = transform.localEulerAngles.z;
        Vector3 shadowOffset = GetShadowOffset(angle);
        SpriteShadow.transform.localPosition = offset * Vector3.up + shadowOffset;

        if (Plunger != null)
        {
            Plunger.Move(Out, immediate);
        }
    }

    public override void OnTriggerEnter(Collider other)
    {
        // Only the collider's own rigidbody counts; unlike Fan, the parent's is not checked.
        Rigidbody r = other.rigidbody;
        if (r != null && r.useGravity && !r.isKinematic)
        {
            SoundName sound = Out ? SoundName.ButtonPressOut : SoundName.ButtonPressIn;
            Sound.Play(sound);
            ChangeState(!Out, false);
        }
    }
}
