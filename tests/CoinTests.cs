using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class CoinTests : Game
{
    /// <summary>
    /// 20 coins is below the 30 a hint costs, so these tests get the wait popup rather than the
    /// trade popup.
    /// </summary>
    void FewCoins()
    {
        PlayerPrefs.SetInt("isfirstTime", 1);
        PlayerPrefs.SetInt("earned_coins", 20);
    }

    [Fact]
    public void AHintWithFewCoinsComesAfterTheWait()
    {
        FewCoins();
        Level(1);
        Run("click QuestionPageController.onHint", "wait 1");
        Assert.True(Shown("hintpopup"));
        Assert.Contains("AudioSource.Play: lesscoin", log.ToString());
        // The example sets waitTime to 90, so one second into the wait the countdown reads 01:29.
        Assert.Equal("01:29", Text("wait"));

        // 1 + 89.5 = 90.5 s runs the countdown out, so the hint comes without coins being taken.
        Run("wait 89.5");
        Assert.False(Shown("hintpopup"));
        Assert.True(Shown("hintshownpopup"));
        Assert.Equal(Text("expressionText") + " = " + Solution(), Text("hint"));
        Assert.Equal(20, PlayerPrefs.GetInt("earned_coins"));
    }

    [Fact]
    public void AHintTradedCosts30Coins()
    {
        Level(1);
        Run("click QuestionPageController.onHint");
        Assert.True(Shown("TradeCoinPopup"));
        // 100 held minus the 30 penalty gives the 70 shown as remaining before anything is spent.
        Assert.Equal("100", Text("totalcoin"));
        Assert.Equal("30", Text("penalty"));
        Assert.Equal("70", Text("remainingcoin"));
        Run("click QuestionPageController.onCancel");
        Assert.False(Shown("TradeCoinPopup"));
        Assert.Equal(100, PlayerPrefs.GetInt("earned_coins"));

        Run("click QuestionPageController.onHint", "click QuestionPageController.onTradeCoin");
        Assert.False(Shown("TradeCoinPopup"));
        Assert.Equal(70, PlayerPrefs.GetInt("earned_coins"));
        Assert.Equal(Text("expressionText") + " = " + Solution(), Text("hint"));
    }

    [Fact]
    public void MoreTimeCosts30Coins()
    {
        Level(1);
        // The 30 s question timer has run out by 30.5 s; more time grants 15 s, so one second
        // later the timer reads 00:14.
        Run("wait 30.5", "click QuestionPageController.onMoreTime", "wait 1");
        Assert.False(Shown("Timeuppopup"));
        Assert.Equal(70, PlayerPrefs.GetInt("earned_coins"));
        Assert.Equal("00:14", Text("timerText"));
    }

    [Fact]
    public void MoreTimeWithFewCoinsComesAfterTheWaitOrIsCancelled()
    {
        FewCoins();
        Level(1);
        // 90.2 s covers the 90 s wait, after which the 15 s are granted free and the timer, still
        // at 00:15, has not yet run.
        Run("wait 30.5", "click QuestionPageController.onMoreTime", "wait 90.2");
        Assert.False(Shown("hintpopup"));
        Assert.False(Shown("hintshownpopup"));
        Assert.Equal("00:15", Text("timerText"));
        Assert.False(QuestionPageController.iswait);

        // 15.5 s uses up the granted time; cancelling the new wait moves on to question 2 with the
        // coins untouched.
        Run("wait 15.5", "click QuestionPageController.onMoreTime", "click QuestionPageController.onCancel", "wait 0.1");
        Assert.False(Shown("hintpopup"));
        Assert.Equal("2/5", Text("questionCountText"));
        Assert.Equal(20, PlayerPrefs.GetInt("earned_coins"));
    }

    [Fact]
    public void BuyingCoinsIsDeclinedUnlessTheStorePays()
    {
        FewCoins();
        Level(1);
        // With paid false the stub answers BuyConsumable through OnPurchaseFailed, so the wait and
        // its popup stay.
        Run("click QuestionPageController.onHint", "click Purchaser.BuyConsumable");
        Assert.Contains("OnPurchaseFailed", log.ToString());
        Assert.True(QuestionPageController.iswait);
        Assert.True(Shown("hintpopup"));
        Assert.Equal(20, PlayerPrefs.GetInt("earned_coins"));

        // Static, but Game's constructor restores it, so paid does not carry over into other
        // tests.
        UnityPurchasing.paid = true;
        Run("click Purchaser.BuyConsumable");
        Assert.False(Shown("hintpopup"));
        Assert.Equal(50, PlayerPrefs.GetInt("earned_coins"));

        // Bought for more time: the 30 coins pay for 15 s.
        FewCoins();
        Run("wait 30.5", "click QuestionPageController.onMoreTime", "click Purchaser.BuyConsumable", "wait 1");
        Assert.False(Shown("hintpopup"));
        Assert.Equal(20, PlayerPrefs.GetInt("earned_coins"));
        Assert.Equal("00:14", Text("timerText"));

        // Coins bought during a level stay when it is won.
        Run("click Purchaser.BuyConsumable");
        // 20 held, plus 30 bought, plus the 100 a win pays is the 150 expected after onPopupok.
        for (int i = 0; i < 5; i++)
            Answer(true);
        Run("click QuestionPageController.onPopupok");
        Assert.Equal(150, PlayerPrefs.GetInt("earned_coins"));
    }

    [Fact]
    public void RestoringPurchasesNeedsAnApplePlatform()
    {
        Level(1);
        // Game's constructor puts Application.platform back for the next test, as it does every
        // static.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Run("click Purchaser.RestorePurchases");
        Assert.Contains("Not supported on this platform", log.ToString());
        Application.platform = RuntimePlatform.IPhonePlayer;
        Run("click Purchaser.RestorePurchases");
        Assert.Contains("RestorePurchases continuing: True", log.ToString());
    }
}
