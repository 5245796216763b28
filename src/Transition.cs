using System;
using UnityEngine;

/// <summary>
/// Black overlay that fades in (Show) and out (Hide) on real time. When a fade ends, OnEnded is
/// called once and cleared.
/// </summary>
public class Transition : MonoBehaviour
{
    const float FadeTime = 0.3f;

    public PackedSprite Sprite;
    public Action OnEnded;

    float _Alpha;
    float _Target;
    bool _Fading;

    public void Show()
    {
        _Target = 1;
        _Fading = true;
    }

    public void Hide()
    {
        _Target = 0;
        _Fading = true;
    }

    void Update()
    {
        if (!_Fading)
        {
            return;
        }
        _Alpha = Mathf.MoveTowards(_Alpha, _Target, RealTime.DeltaTime / FadeTime);
        Color color = Sprite.Color;
        color.a = _Alpha;
        Sprite.SetColor(color);
        if (_Alpha == _Target)
        {
            _Fading = false;
            Action ended = OnEnded;
            OnEnded = null;
            if (ended != null)
            {
                ended();
            }
        }
    }
}
