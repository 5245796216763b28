// Stand-in for the EZGUI sprite and UI kit, with only what the game's scripts call. Nothing is
// drawn: each part keeps what its callers set, so a run can read it.
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
    public Color Color = Color.white;
    public int CurFrame;
    public float Framerate;
    public bool Hidden;

    public void Start()
    {
    }

    public void SetCurFrame(int index)
    {
        CurFrame = index;
    }

    public void Hide(bool value)
    {
        Hidden = value;
    }

    public void SetFramerate(float framerate)
    {
        Framerate = framerate;
    }

    public void SetColor(Color color)
    {
        Color = color;
    }
}

public class SpriteText : MonoBehaviour
{
    public string Text = "";
    public Color Color = Color.white;

    public void SetColor(Color color)
    {
        Color = color;
    }
}

public class UIButton : MonoBehaviour
{
    public bool Hidden;
    public bool controlIsEnabled = true;

    public void Hide(bool value)
    {
        Hidden = value;
    }
}

public class UIBistateInteractivePanel : MonoBehaviour
{
    public enum STATE
    {
        SHOWING,
        HIDDEN,
    }

    public STATE State = STATE.HIDDEN;

    public void Reveal()
    {
        State = STATE.SHOWING;
    }

    public void Hide()
    {
        State = STATE.HIDDEN;
    }
}

public class UIManager : MonoBehaviour
{
    public static UIManager instance;
    public bool blockInput;

    void Awake()
    {
        instance = this;
    }

    public static bool Exists()
    {
        return instance != null;
    }
}
