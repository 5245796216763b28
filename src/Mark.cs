/*
 * Fades a text or sprite marker in and out on its own timer, then destroys it. Update steps
 * through Wait, Appear, Show and Hide, resetting _Timer at each transition. Alpha ramps up during
 * Appear and down during Hide. Hide can be called at any time to jump straight to the fade out.
 */
using UnityEngine;

public class Mark : MonoBehaviour
{
    private enum State
    {
        Wait,
        Appear,
        Show,
        Hide
    }

    public SpriteText Text;
    public PackedSprite Sprite;

    public float TimeWait = 1;
    public float TimeAppear = 0.3f;
    public float TimeShow = 5;
    public float TimeHide = 0.2f;

    private State _State;
    private float _Timer;
    /// <summary>
    /// Base color. When both Text and Sprite are set, the sprite's color is read last, so it wins
    /// and both are drawn with it.
    /// </summary>
    private Color _Color;

    void Start()
    {
        _State = State.Wait;
        _Timer = 0;
        if (Text != null)
        {
            _Color = Text.Color;
        }
        if (Sprite != null)
        {
            _Color = Sprite.Color;
        }
        SetAlpha(0);
    }

    private void SetAlpha(float alpha)
    {
        _Color.a = alpha;
        if (Sprite != null)
        {
            Sprite.SetColor(_Color);
        }
        if (Text != null)
        {
            Text.SetColor(_Color);
        }
    }

    void Update()
    {
        // Uses Time.deltaTime, so these timings follow Time.timeScale.
        _Timer += Time.deltaTime;

        switch (_State)
        {
            case State.Wait:
                if (_Timer >= TimeWait)
                {
                    _State = State.Appear;
                    _Timer = 0;
                }
                break;

            case State.Appear:
                // Example: with TimeAppear 0.3, alpha is 0.5 after 0.15 s. Clamp01 keeps the last
                // frame from going past 1.
                SetAlpha(Mathf.Clamp01(_Timer / TimeAppear));
                if (_Timer >= TimeAppear)
                {
                    _State = State.Show;
                    _Timer = 0;
                }
                break;

            case State.Show:
                if (_Timer >= TimeShow)
                {
                    _State = State.Hide;
                    _Timer = 0;
                }
                break;

            case State.Hide:
                // Always fades down from 1, so calling Hide during Appear first jumps to full
                // opacity.
                SetAlpha(1 - Mathf.Clamp01(_Timer / TimeHide));
                if (_Timer >= TimeHide)
                {
                    OnEndAnimation();
                }
                break;
        }
    }

    /// <summary>
    /// Restarts the timer, so the fade lasts TimeHide from this call.
    /// </summary>
    public void Hide()
    {
        _State = State.Hide;
        _Timer = 0;
    }

    private void OnEndAnimation()
    {
        Destroy(gameObject);
    }
}
