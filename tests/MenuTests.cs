/*
 * Exercises the ad, store, sign-in and achievement glue end to end. Each test seeds PlayerPrefs,
 * loads scenes through Scenes, and advances simulated time with Engine.Run. It then checks
 * PlayerPrefs and what the plug-in singletons recorded in Requests, Achievements and Scores. Every
 * test loads Scenes.Ads() before using MyAdsManager.myScript. SceneTest's constructor resets the
 * static engine, PlayerPrefs and plug-in instances before each test.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuOpensWithItsAdPricesAndSignIn()
    {
        PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, 4);
        // The stored "all_levels" price must show as the second in-app button text, while the
        // other two buttons read "Buy".
        PlayerPrefs.SetString("all_levels", "$1.99");
        Scenes.Ads();
        Scenes.Menu();
        // After 1.1 s of simulated time, the first-visit sign-in has finished, FirstTime is
        // written and the sign-in sprite has switched.
        Engine.Run(1.1f);
        Assert.Equal(new[] { "SetStatus Menu 4" }, AdsManager.Instance.Requests);
        Assert.True(PlayGameServicesHandler.Instance.IsSignedIn());
        Assert.Equal("Done", PlayerPrefs.GetString("FirstTime"));
        Assert.Equal(new[] { "Buy", "$1.99", "Buy" }, System.Array.ConvertAll(AdCalls.myScript.InAppTexts, t => t.text));
        Assert.True(GPlusButtonHandler.Instance.IsShown);
        Assert.Equal("SignedIn", AdCalls.myScript.SignInImage.sprite.name);
    }

    [Fact]
    public void LaterVisitsDoNotSignInAndTheIconFollowsALaterSignIn()
    {
        // With FirstTime already "Done", opening the menu must leave the player signed out.
        PlayerPrefs.SetString("FirstTime", "Done");
        Scenes.Ads();
        Scenes.Menu();
        Engine.Run(1.1f);
        Assert.False(PlayGameServicesHandler.Instance.IsSignedIn());
        Assert.Equal("SignedOut", AdCalls.myScript.SignInImage.sprite.name);
        MyAdsManager.myScript.Call_GPAuthenticate();
        // Sign-in ends between 2.8 s and 3.0 s after Call_GPAuthenticate, so the sprite still
        // reads "SignedOut" here and flips after another 0.2 s.
        Engine.Run(2.8f);
        Assert.Equal("SignedOut", AdCalls.myScript.SignInImage.sprite.name);
        Engine.Run(0.2f);
        Assert.Equal("SignedIn", AdCalls.myScript.SignInImage.sprite.name);
    }

    [Fact]
    public void AdsAndSignInAreAskedForOnAndroidOnly()
    {
        // On any platform other than Android, these calls must send no request, leave the player
        // signed out and never write FirstTime.
        Application.platform = RuntimePlatform.WindowsEditor;
        Scenes.Ads();
        Scenes.Menu();
        Scenes.Game();
        Engine.Run(1.1f);
        MyAdsManager.myScript.LevelCompAd(1);
        MyAdsManager.myScript.LevelFailAd(1);
        Assert.Empty(AdsManager.Instance.Requests);
        Assert.False(PlayGameServicesHandler.Instance.IsSignedIn());
        Assert.False(PlayerPrefs.HasKey("FirstTime"));
    }

    [Fact]
    public void GameOpensWithTheInGameAd()
    {
        PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, 7);
        Scenes.Ads();
        Scenes.Game();
        Engine.Run(0.1f);
        Assert.Equal(new[] { "SetStatus InGame 7" }, AdsManager.Instance.Requests);
    }

    [Fact]
    public void LevelEndAdsComeAfterTheirDelayAndShowTheSignInButton()
    {
        Scenes.Ads();
        Engine.Run(0.1f);
        MyAdsManager.myScript.LevelCompAd(3);
        // Completion and failure at level 3 both send "SetStatusWithDelay LevelComplete" and
        // differ only in the first number, 3 versus 2.
        Assert.Equal("SetStatusWithDelay LevelComplete 3 3", LastRequest);
        MyAdsManager.myScript.LevelFailAd(3);
        Assert.Equal("SetStatusWithDelay LevelComplete 2 3", LastRequest);
        Assert.True(GPlusButtonHandler.Instance.IsShown);
        MyAdsManager.HideGPlusBtn();
        Assert.False(GPlusButtonHandler.Instance.IsShown);
    }

    [Fact]
    public void AchievementsFollowUnlockedLevelsAndGuns()
    {
        PlayerPrefs.SetInt(MyGamePrefs.UnlockedLevel, 20);
        PlayerPrefs.SetString(MyGamePrefs.UnlockedGuns, "010011000001");
        Scenes.Ads();
        Scenes.Menu();
        Engine.Run(0.1f);
        MyAdsManager.myScript.CheckAch_Unlock();
        // Level 20 and this gun mask together must yield exactly achievements 1, 2, 3, 5, 6, 8 and
        // 9, in that order.
        Assert.Equal(new[] { 1, 2, 3, 5, 6, 8, 9 }, PlayGameServicesHandler.Instance.Achievements);
    }

    [Fact]
    public void PurchasesGrantTheirGoods()
    {
        Scenes.Ads();
        Engine.Run(0.1f);
        MyAdsManager ads = MyAdsManager.myScript;
        ads.InAppSucces(3);
        // Purchase 3 sets the unlocked level to 30 and all twelve gun flags to 1.
        Assert.Equal(30, PlayerPrefs.GetInt(MyGamePrefs.UnlockedLevel));
        Assert.Equal("111111111111", PlayerPrefs.GetString(MyGamePrefs.UnlockedGuns));
        for (int id = 4; id <= 10; id++) ads.InAppSucces(id);
        // Purchases 4 to 10 add 480000 coins in total and send no plug-in request, while purchase
        // 0 sends "PurchasedNoAds".
        Assert.Equal(480000, ads.Get_Coins());
        Assert.Empty(AdsManager.Instance.Requests);
        ads.InAppSucces(0);
        Assert.Equal("PurchasedNoAds", LastRequest);
    }

    [Fact]
    public void CoinsAreAddedAndShownInMenuAndGame()
    {
        Scenes.Ads();
        Scenes.Menu();
        Scenes.Game();
        Engine.Run(0.1f);
        MyAdsManager.myScript.Add_Coins(250);
        MyAdsManager.myScript.VideoSucces_WatchandEarn();
        // The 250 coins added plus 500 from the watch-and-earn video give 750, and the cash labels
        // in both scenes must show that total.
        Assert.Equal(750, MyAdsManager.myScript.Get_Coins());
        Assert.Equal("750", MenuManager.myScript.CashText.text);
        Assert.Equal("750", GameManager.myScript.CashText.text);
        Assert.Equal("ShowToast Congratulations you got 500 Cash!", LastRequest);
    }

    [Fact]
    public void RateAndShareOpenForTheirLevelsAfterTheDelay()
    {
        Scenes.Ads();
        Engine.Run(0.1f);
        // Rate checks at levels 4 and 3 yield one rate dialog between them. At 0.9 s neither the 1
        // s nor the 1.5 s delay has passed, and by 1.6 s both have.
        MyAdsManager.myScript.CheckRate(4, 1);
        MyAdsManager.myScript.CheckRate(3, 1);
        MyAdsManager.myScript.CheckShare(5, 1.5f);
        Engine.Run(0.9f);
        Assert.Empty(AdsManager.Instance.Requests);
        Engine.Run(0.7f);
        Assert.Equal(new[] { "ShowRateDialog", "ShowShareDialog" }, AdsManager.Instance.Requests);
    }

    [Fact]
    public void PlugInCallsReachThePlugIns()
    {
        Scenes.Ads();
        Engine.Run(0.1f);
        MyAdsManager ads = MyAdsManager.myScript;
        ads.Native_Rate();
        ads.Native_Share();
        ads.Native_Share(2);
        ads.ShowPromoPopup("sale");
        ads.ShowToast("hi");
        ads.Check_MoreGamesLink();
        Assert.Equal(new[] { "ShowRateDialog", "ShowShareDialog", "ShowShareDialog 2", "ShowPromoPopup", "ShowToast hi", "ShowMoreGames" }, AdsManager.Instance.Requests);
        ads.Push_LB(5);
        // 6000000000 is beyond int range, so Push_LB must pass the score on as a long.
        ads.Push_LB(6000000000L);
        Assert.Equal(new[] { 5L, 6000000000L }, PlayGameServicesHandler.Instance.Scores);
    }

    [Fact]
    public void UpgradeVideoUnlocksTheShownGun()
    {
        PlayerPrefs.SetString(MyGamePrefs.UnlockedGuns, "100000000000");
        Scenes.Ads();
        Scenes.Menu();
        Engine.Run(0.1f);
        // Only index 3 of the mask flips to 1, so "100000000000" becomes "100100000000".
        UpgradeManager.myScript.GunIndex = 3;
        MyAdsManager.myScript.VideoSucces_UpgradeUnlock();
        Assert.Equal("100100000000", PlayerPrefs.GetString(MyGamePrefs.UnlockedGuns));
    }
}
