/*
 * A tappable bubble that pops once: it plays a random pop sound, destroys itself and reports the
 * pop to achievements.
 */
using UnityEngine;

public class Babble : Entity
{
    private bool _Taken;

    public override void OnTap()
    {
        if (!_Taken)
        {
            // Int Random.Range excludes the upper bound, so this picks Pop0, Pop0+1 or Pop0+2.
            Sound.Play(SoundName.Pop0 + Random.Range(0, 3));
            
            _Taken = true;
            Destroy(gameObject);

            Achievements.Trigger_PopBubble();
        }
    }
}
