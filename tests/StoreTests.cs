/*
 * Exercises StoreKit's buy and restore from the main menu: offline, online with the Billing answer
 * the test sets, and in the editor. Each test checks the message box, input blocking and what is
 * granted. Where the store answers later, it does so within one 0.1 s frame.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
    MessageBoxDlg _Box;

    public StoreTests()
    {
        Start.Scene("MainMenu");
        Host.Frames(1, 0.1f);
        _Box = MenuAPI.Instance.MessageBoxDlg;
        // Options is static, so each test starts without the full version whatever an earlier test
        // bought.
        Options.FullVersion = false;
    }

    [Fact]
    public void BuyOfflineShowsTheInternetError()
    {
        StoreKit.Buy(ProductName.FullVersion);
        Assert.True(_Box.Visible);
        Assert.Equal(Strings.Get(StringName.InternetError), _Box.Text.Text);
        // The error box keeps its button, and input stays free so that button can be tapped.
        Assert.True(_Box.ButtonEnable);
        Assert.False(UIManager.instance.blockInput);
        _Box.gameObject.SendMessage("OnOk");
        Assert.False(_Box.Visible);
    }

    [Fact]
    public void BuyOnlineBlocksInputUntilTheStoreAnswers()
    {
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        StoreKit.Buy(ProductName.FullVersion);
        Assert.True(UIManager.instance.blockInput);
        Host.Frames(1, 0.1f);
        Assert.False(UIManager.instance.blockInput);
        Assert.False(_Box.Visible);
        // With Billing.Paid false the store answers with no purchase and shows no box.
        Assert.False(Options.FullVersion);

        Billing.Paid = true;
        StoreKit.Buy(ProductName.FullVersion);
        Host.Frames(1, 0.1f);
        // Billing.Paid is cleared before the asserts because Start.Scene does not reset it for the
        // next test.
        Billing.Paid = false;
        Assert.True(Options.FullVersion);
        Assert.False(UIManager.instance.blockInput);
    }

    [Fact]
    public void BuyInTheEditorGivesTheProductAtOnce()
    {
        Application.platform = RuntimePlatform.OSXEditor;
        Scenes.Load("MainMenu");
        // The platform is an editor only while the scene is laid out, yet the purchase then
        // succeeds inside Buy itself, with the option already set when the event fires.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Host.Frames(1, 0.1f);
        bool unlocked = false;
        StoreKit.PurchaseSuccessEventHandler handler = delegate(ProductName name)
        {
            unlocked = name == ProductName.UnlockBonusLevels && Options.UnlockBonusLevels;
        };
        StoreKit.OnPurchaseSuccess += handler;
        StoreKit.Buy(ProductName.UnlockBonusLevels);
        StoreKit.OnPurchaseSuccess -= handler;
        Assert.True(unlocked);
    }

    [Fact]
    public void RestoreShowsTheWaitBoxUntilTheStoreAnswers()
    {
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        bool finished = false;
        StoreKit.OnRestoreFinished = delegate { finished = true; };
        StoreKit.Restore();
        Assert.True(_Box.Visible);
        Assert.Equal(Strings.Get(StringName.PleaseWait) + "\n" + Strings.Get(StringName.iTunes), _Box.Text.Text);
        // The wait box has no button, so only the store's answer closes it.
        Assert.False(_Box.ButtonEnable);
        Assert.True(UIManager.instance.blockInput);
        Host.Frames(1, 0.1f);
        Assert.False(_Box.Visible);
        Assert.False(UIManager.instance.blockInput);
        Assert.True(finished);
    }
}
