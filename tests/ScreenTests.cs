/*
 * Checks that settings written through Config are read back from PlayerPrefs, and the FreeCoin,
 * Help and Market screens. Each test loads a scene, taps its handler through SendMessage, lets
 * time pass and reads coins under "total_coin", button states and texts. Some texts change more
 * than once, so the test checks the printed log for the earlier values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Saved settings and the FreeCoin, Help and Market screens.</summary>
public class ScreenTests : GameTest {
    static int Coins => PlayerPrefs.GetInt("total_coin");

    [Fact]
    public void SettingsAreReadBackFromPlayerPrefs() {
        Config.setCharacterIndex(2);
        Assert.Equal(2, Config.getCharacterIndex());
        // The maximum level is saved under "supersaiyanlevel" and is read back as hero 0's level.
        // With hero 2 selected, setupSuperSaiyanLevel makes the maximum read 1.
        Config.setMaxSuperSaiyanLevel(4);
        Assert.Equal(4, PlayerPrefs.GetInt("supersaiyanlevel"));
        Assert.Equal(4, Config.getSuperSaiyanLevelByIndex(0));
        PlayerPrefs.SetInt("supersaiyanlevel_1", 3);
        Assert.Equal(3, Config.getMaxSuperSaiyanLevelByIndex(1));
        Config.setupSuperSaiyanLevel();
        Assert.Equal(1, Config.getMaxSuperSaiyanLevel());

        Config.setupShowingAds();
        Assert.True(Config.isShowingAds);
        Config.setShowingAds(false);
        // The field is set against the saved value, so that setupShowingAds can only pass by
        // reading PlayerPrefs again. The double-coin lines below check the same for a value that
        // defaults to false.
        Config.isShowingAds = true;
        Config.setupShowingAds();
        Assert.False(Config.isShowingAds);

        Config.setupDoubleCoin();
        Assert.False(Config.isDoubleCoin);
        Config.setDoubleCoin(true);
        Config.isDoubleCoin = false;
        Config.setupDoubleCoin();
        Assert.True(Config.isDoubleCoin);

        PlayerPrefs.SetInt("NoOfPlay", 7);
        Config.setUpNumOfPlay();
        Assert.Equal(7, Config.numOfPlay);
    }

    [Fact]
    public void FreeRewardsPayOnceAndStayLocked() {
        Scenes.Load("FreeCoin");
        Click("FreeCoinEventHandler", "ClickFreeShare");
        Assert.Contains("url " + Config.facebookShareURL, Printed);
        // Sharing pays 500, saves "is_shared" and locks its button. The rate box waits about a
        // second before it appears.
        Assert.Equal(500, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("is_shared"));
        Assert.Null(Find("rateUsBox"));
        Engine.Run(1f);
        Assert.NotNull(Find("rateUsBox"));
        Assert.False(Get<Button>("shareBtn").interactable);

        Click("FreeCoinEventHandler", "ClickFreeRate");
        Assert.Contains("url " + Config.rateWebURL, Printed);
        Assert.False(Get<Button>("rateBtn").interactable);
        Engine.Run(1f);
        Assert.Equal("You got 500 coins. \n Thanks", Get<Text>("infoTxt").text);

        Click("FreeCoinEventHandler", "ClickFreeLike");
        Click("FreeCoinEventHandler", "ClickFreeGplus");
        Click("FreeCoinEventHandler", "ClickFreeTweet");
        // Five rewards at 500 each make 2500. The install box appears only when the scene is
        // loaded again, and locked buttons stay off after that reload.
        Assert.Equal(2500, Coins);
        Assert.Null(Find("installBox"));
        Scenes.Load("FreeCoin");
        Assert.NotNull(Find("installBox"));
        Assert.False(Get<Button>("shareBtn").interactable);
        Assert.False(Get<Button>("rateBtn").interactable);

        Click("FreeCoinEventHandler", "ClickFreeSkybot");
        Engine.Run(1f);
        // The Skybot install pays 700, giving 2500 + 700 = 3200.
        Assert.Equal(3200, Coins);
        Assert.False(Get<Button>("skybotInstallBtn").interactable);
        Assert.Equal("You got 700 coins. \n Thanks", Get<Text>("infoTxt").text);
    }

    [Fact]
    public void WatchPollsUntilAnAdIsReadyThenPaysAndWaits() {
        Scenes.Load("FreeCoin");
        Click("FreeCoinEventHandler", "ClickFreeWatch");
        Assert.False(Get<Button>("watchBtn").interactable);
        Engine.Run(1f);
        // While no ad is ready, the label counts the seconds of polling and no coins are paid.
        Assert.Equal("1s", Get<Text>("watchTxt").text);
        Assert.Equal(0, Coins);
        Engine.Run(3f);
        Assert.Contains("ad rewardedVideo", Printed);
        Assert.Equal(30, Coins);
        // The label has changed again since, so the printed log is checked instead. After an ad,
        // 30 coins are paid and a 19 s wait starts; by 24.5 s the button is usable again.
        Assert.Contains("text watchTxt: Wait 19s", Printed);
        Engine.Run(20.5f);
        Assert.Equal("View Ads", Get<Text>("watchTxt").text);
        Assert.True(Get<Button>("watchBtn").interactable);
    }

    [Fact]
    public void FreeCoinButtonsLoadTheirScenes() {
        Scenes.Load("FreeCoin");
        Click("FreeCoinEventHandler", "ClickBuyCoin");
        Click("FreeCoinEventHandler", "ClickAccount");
        Assert.Contains("level BuyCoin", Printed);
        Assert.Contains("level Account", Printed);
        Click("FreeCoinEventHandler", "ClickBack");
        // Back loads the Market scene, which is seen through its handler object.
        Assert.NotNull(Find("MarketEventHandler"));
    }

    [Fact]
    public void HelpBackReturnsWhereHelpWasOpenedFrom() {
        Scenes.Load("Help");
        Click("HelpEventHandler", "ClickBack");
        Assert.Contains("sound touchSound", Printed);
        // Help opened from the title scene returns to Title. Opened from main, it returns to Main,
        // where GameManager exists.
        Assert.Contains("level Title", Printed);
        HelpEventHandler.fromScene = "main";
        PlayerPrefs.SetString("sound_on", "off");
        Scenes.Load("Help");
        Click("HelpEventHandler", "ClickBack");
        Assert.NotNull(Find("GameManager"));
        // With sound off, the second Back plays nothing. Split gives two parts, so only one "sound
        // " line was printed.
        Assert.Equal(2, Printed.Split("sound ").Length);
    }

    [Fact]
    public void HeroSelectMarksOneBoxAndSavesTheChoice() {
        PlayerPrefs.SetInt("supersaiyanlevel_1", 4);
        Scenes.Load("Market");
        // Box 1 shows its saved level 4. Box 0 has nothing saved and shows 1.
        Assert.Equal("LEVEL: 1", Get<Text>("levelTxt0").text);
        Assert.Equal("LEVEL: 4", Get<Text>("levelTxt1").text);
        Assert.Equal("SELECTED", Get<Text>("selectTxt0").text);
        // Selecting box 1 marks it alone as SELECTED, turns its button off, saves index 1 and
        // plays a sound.
        Click("HeroSelectBox1", "ClickSelect");
        Assert.Equal("SELECT !", Get<Text>("selectTxt0").text);
        Assert.Equal("SELECTED", Get<Text>("selectTxt1").text);
        Assert.Equal("SELECT !", Get<Text>("selectTxt2").text);
        Assert.False(Get<Button>("selectButton1").interactable);
        Assert.Equal(1, Config.getCharacterIndex());
        Assert.Contains("sound shiftSound", Printed);
        Click("HeroSelectBox1", "ClickUpgrade");
        Assert.NotNull(Find("upgradeBox"));
        Assert.Equal("LEVEL: 4", Get<Text>("upgradeLevelTxt").text);
    }
}
