/*
 * Checks the main menu, scene 0. It covers what opening the menu does to time, the banner, the
 * start ad and the rating prompt. It also covers how Play, Feedback, More Apps, the rating
 * answers, the Android back key and quitting respond. Ads, analytics, Android calls and URLs are
 * checked through the lines they print, which the base class captures by redirecting the console.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void OpenResetsTimeShowsBannerAndStartAd()
    {
        // Time starts frozen here to show that opening the menu sets the scale back to 1.
        Time.timeScale = 0;
        Load(0);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Banner shown", Printed);
        Assert.Contains("Ad shown: OnStart", Printed);
        Assert.False(Active("rateUsDialoge"));
    }

    [Fact]
    public void OpenBackFromALevelOnAndroidSkipsStartAdPromptsRatingAndMakesExitDialog()
    {
        Application.platform = RuntimePlatform.Android;
        GameController.FromReturn = true;
        // A saved rateus of 2 brings up the prompt, and on this return from a level the value is
        // then reset to 0.
        PlayerPrefs.SetInt("rateus", 2);
        Load(0);
        Assert.DoesNotContain("Ad shown: OnStart", Printed);
        Assert.True(Active("rateUsDialoge"));
        Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
        Assert.Contains("Android com.unity.exitdialog.MainActivity.CreateExitDialog()", Printed);
    }

    [Fact]
    public void PlayOpensLevelSelection()
    {
        Load(0);
        Run("tap PlayButton");
        Assert.Equal(1, Application.loadedLevel);
        Load(0);
        Run("press Main Camera PlayBtnClick");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void RatePromptBlocksPlay()
    {
        PlayerPrefs.SetInt("rateus", 2);
        Load(0);
        Run("tap PlayButton");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void FeedbackSendsMail()
    {
        Load(0);
        Run("tap FeedBack");
        Assert.Contains("OpenURL " + AGameUtils.FeedbackMail, Printed);
        Assert.Contains("Android com.oas.emailcompose.EmailActivity.instance()", Printed);
    }

    [Fact]
    public void MoreAppsOpensPublisherPage()
    {
        Load(0);
        Run("tap MoreApps");
        Assert.Contains("OpenURL " + AGameUtils.MoreAppsUrl, Printed);
    }

    [Fact]
    public void RatePromptYesOpensStoreAndNoJustCloses()
    {
        PlayerPrefs.SetInt("rateus", 2);
        Load(0);
        // Yes opens the store page and saves rateus 3. The later tap on More Apps still goes
        // through, so the prompt no longer blocks the menu.
        Run("press Main Camera YesRateClick", "tap MoreApps");
        Assert.Contains("OpenURL " + AGameUtils.RateUsUrl, Printed);
        Assert.Contains("OpenURL " + AGameUtils.MoreAppsUrl, Printed);
        Assert.False(Active("rateUsDialoge"));
        Assert.Equal(3, PlayerPrefs.GetInt("rateus"));
        PlayerPrefs.SetInt("rateus", 2);
        Load(0);
        // No only closes the prompt, after which Play reaches level selection.
        Run("press Main Camera NoRateClick");
        Assert.False(Active("rateUsDialoge"));
        Run("tap PlayButton");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void BackKeyShowsExitAdAndDialogOnAndroid()
    {
        Application.platform = RuntimePlatform.Android;
        Load(0);
        Run("key Escape");
        Assert.Contains("Ad shown: OnExit", Printed);
        Assert.Contains("Android com.unity.exitdialog.MainActivity.ShowExitDialog()", Printed);
    }

    [Fact]
    public void QuitEndsTheSession()
    {
        Load(0);
        Player.Quit();
        Assert.Contains("Analytics event: End Of Session", Printed);
        Assert.Contains("Analytics session ended", Printed);
    }
}
