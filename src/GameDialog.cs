/*
 * Base for in-game dialogs. Show and Hide activate or deactivate the whole GameObject hierarchy
 * and keep _Visible in step, and Visible exposes that flag. Initialize resets the local position
 * and caches GameAPI.
 */
using UnityEngine;

public class GameDialog : MonoBehaviour
{
    protected GameAPI _GameAPI;
    protected GameDialogName _DialogName;
    /// <summary>
    /// Set only by Show and Hide, so activating the object another way leaves it unchanged.
    /// </summary>
    protected bool _Visible;

    public virtual void Initialize()
    {
        CommonUtils.ResetLocalPosition(gameObject);
        _GameAPI = GameAPI.Instance;
    }

    public virtual void ApplyLanguage()
    {
    }

    public virtual void Show()
    {
        gameObject.SetActiveRecursively(true);
        _Visible = true;
    }

    public virtual void Hide()
    {
        gameObject.SetActiveRecursively(false);
        _Visible = false;
    }

    public bool Visible
    {
        get
        {
            return _Visible;
        }
    }
}
