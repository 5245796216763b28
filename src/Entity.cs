/*
 * Base for level objects. Start starts both sprites, places the shadow, and sets the rigidbody to
 * fall under gravity when Dynamic and to be kinematic otherwise. Subclasses override OnTap and
 * OnTriggerEnter, and call UpdateShadow to keep the shadow offset in step with rotation.
 */
using UnityEngine;

public class Entity : MonoBehaviour
{
    public bool Dynamic;
    public PackedSprite Sprite;
    public PackedSprite SpriteShadow;

    float _PreviousAngle;

    virtual protected void Start()
    {
        Sprite.Start();
        SpriteShadow.Start();
        UpdateShadow(true);
        if (rigidbody != null)
        {
            rigidbody.useGravity = Dynamic;
            rigidbody.isKinematic = !Dynamic;
        }
    }

    public virtual void Init()
    {
    }

    public virtual void OnTap()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
    }

    /// <summary>
    /// Recomputes only when the z angle has changed since the last call, unless force is set. Start
    /// forces the first placement.
    /// </summary>
    protected void UpdateShadow(bool force)
    {
        float angle = transform.localEulerAngles.z;
        if (!force && angle == _PreviousAngle)
        {
            return;
        }
        _PreviousAngle = angle;
        
        Vector3 offset = GetShadowOffset(angle);
        SpriteShadow.transform.localPosition = offset;
    }

    /// <summary>
    /// Adds the global shadow angle to the object's angle and returns ShadowDistance along (-sin,
    /// -cos), with z set to ShadowZ. Example: a total angle of 0 gives (0, -ShadowDistance),
    /// straight down.
    /// </summary>
    public static Vector3 GetShadowOffset(float angle)
    {
        angle += Options.ShadowAngle;
        angle *= Mathf.Deg2Rad;
        Vector3 dir = new Vector3(
            -Mathf.Sin(angle),
            -Mathf.Cos(angle),
            0);

        Vector3 offset = Options.ShadowDistance * dir;
        offset.z = Options.ShadowZ;
        return offset;
    }
}
