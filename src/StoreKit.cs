/*
 * Wraps in-app purchases behind static Buy and Restore calls, routed to the most recently awakened
 * instance. A request is refused when offline or when one is already running. Otherwise Progress
 * is set, which blocks UI input and subscribes to Billing events, and the Billing success, restore
 * or failure callback clears it and unsubscribes. A granted product sets its Options flag and
 * raises OnPurchaseSuccess. A finished restore raises OnRestoreFinished.
 */
using System;
using UnityEngine;

public class StoreKit : MonoBehaviour
{
    public delegate void PurchaseSuccessEventHandler(ProductName name);
    public static event PurchaseSuccessEventHandler OnPurchaseSuccess;
    public static Action OnRestoreFinished;

    static bool Initialized;

    bool _Progress;
    static StoreKit _Instance;
    MenuAPI _Game;
    
    // In Unity Editor, iPhone is an invalid platform, so we can't actually make buys using the simulator
    // In Unity Editor we always return success on purchase:
    bool _InAppEnabled;

    /// <summary>
    /// In the editor the product is granted at once; elsewhere this sets Progress, which blocks
    /// input, and asks the store.
    /// </summary>
    public static void Buy(ProductName name)
    {
        _Instance._Buy(name);
    }

    public static void Restore()
    {
        _Instance._Restore();
    }

    void Awake()
    {
        // Each Awake replaces the static instance, so static calls go to the most recent StoreKit.
        _Instance = this;
        _InAppEnabled = Application.platform != RuntimePlatform.OSXEditor
            && Application.platform != RuntimePlatform.WindowsEditor;
        if (Initialized)
            return;
        Initialized = true;
    }

    void Start()
    {
        // _Game is set only here, so Check and _Restore need Start to have run.
        _Game = MenuAPI.Instance;
    }

    void Subscribe()
    {
        Billing.Failed += OnError;
        Billing.PurchaseSucceeded += OnPurchased;
        Billing.RestoreFinished += OnRestored;
    }

    void Unsubscribe()
    {
        Billing.Failed -= OnError;
        Billing.PurchaseSucceeded -= OnPurchased;
        Billing.RestoreFinished -= OnRestored;
    }

    void _Buy(ProductName name)
    {
        if (!_InAppEnabled)
        {
            GiveProduct(name);
            return;
        }

        // Progress stops a second request while Billing has one pending.
        if (!Check() || Progress)
        {
            return;
        }

        Progress = true;
        Billing.Purchase(name.ToString());
    }

    void _Restore()
    {
        if (!Check() || Progress)
        {
            return;
        }

        Progress = true;
        Billing.Restore();
        // Restore shows a wait message with its button disabled, and OnRestored or OnError closes
        // it. Purchase shows no message.
        _Game.ShowDialog(DialogName.MessageBox);
        string s = Strings.Get(StringName.PleaseWait) + "\n" + Strings.Get(StringName.iTunes);
        _Game.MessageBoxDlg.Setup(s);
        _Game.MessageBoxDlg.ButtonEnable = false;
    }

    bool Check()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            _Game.ShowDialog(DialogName.MessageBox);
            _Game.MessageBoxDlg.Setup(StringName.InternetError);
            _Game.MessageBoxDlg.ButtonEnable = true;
            return false;
        }
        return true;
    }

    bool Progress
    {
        get
        {
            return _Progress;
        }
        set
        {
            // Handlers are attached only while a request is pending. Every Billing callback sets
            // Progress false before acting, which detaches them and unblocks input.
            _Progress = value;
            if (UIManager.Exists())
            {
                UIManager.instance.blockInput = value;
            }

            if (_Progress)
            {
                Subscribe();
            }
            else
            {
                Unsubscribe();
            }
        }
    }

    /// <summary>
    /// An unlisted product sets no flag but still raises OnPurchaseSuccess.
    /// </summary>
    void GiveProduct(ProductName name)
    {
        switch (name)
        {
            case ProductName.FullVersion:
                Options.FullVersion = true;
                break;
            case ProductName.UnlockBonusLevels:
                Options.UnlockBonusLevels = true;
                break;
        }
        if (OnPurchaseSuccess != null)
        {
            OnPurchaseSuccess(name);
        }
    }

    void OnPurchased(string productId)
    {
        Progress = false;
        // The ID must name a ProductName member, matching the name.ToString() sent by _Buy.
        // Enum.Parse throws otherwise, by which time Progress is already cleared.
        GiveProduct((ProductName)Enum.Parse(typeof(ProductName), productId));
    }

    void OnRestored()
    {
        Progress = false;
        _Game.HideDialog(DialogName.MessageBox);
        if (OnRestoreFinished != null)
        {
            OnRestoreFinished();
        }
    }

    /// <summary>
    /// The error text is not shown. A failure only clears Progress and closes the message box.
    /// </summary>
    void OnError(string error)
    {
        Progress = false;
        _Game.HideDialog(DialogName.MessageBox);
    }
}
