/*
 * An entity that hides its static overlay sprites when it is dynamic, and while dynamic keeps its
 * shadow in step with its rotation every frame.
 */
using UnityEngine;

public class Box : Entity
{
    public PackedSprite[] StaticSprites;

    override protected void Start()
    {
        base.Start();
        if (Dynamic && StaticSprites != null)
        {
            for (int i = 0; i < StaticSprites.Length; ++i)
            {
                StaticSprites[i].Hide(true);
            }
        }
    }

    void Update()
    {
        if (Dynamic)
        {
            // Passing false skips the work when the angle has not changed.
            UpdateShadow(false);
        }
    }
}
