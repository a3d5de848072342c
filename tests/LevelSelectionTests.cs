/*
 * Checks the level selection screen, scene 1. It covers which levels are locked from the saved
 * "levels" count, and how a tap or the carousel's Select picks a level and loads its scene. It
 * also covers the delayed Back to the menu and the pressed sprites of the buttons. Each test sets
 * PlayerPrefs, the platform or FromReturn before Load, so they are in place when the scene's first
 * frame runs.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : GameTest
{
    [Fact]
    public void OpenShowsAdUnlocksLevelOneAndLocksTheRest()
    {
        Load(1);
        Assert.Contains("Ad shown: OnSelection", Printed);
        Assert.Equal(1, PlayerPrefs.GetInt("levels"));
        Assert.False(Active("Lock1"));
        Assert.True(Active("Lock2"));
        Assert.True(Active("Lock10"));
    }

    [Fact]
    public void TappingAnUnlockedLevelLoadsItsScene()
    {
        Application.platform = RuntimePlatform.Android;
        PlayerPrefs.SetInt("levels", 2);
        Load(1);
        Assert.False(Active("Lock2"));
        Run("tap Level2");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Contains("Banner hidden", Printed);
        Assert.Contains("Analytics event: selectedLevel1", Printed);
        // Level 2 opens scene 4 here and level 3 opens scene 5 below, so a level's scene is its
        // number plus two.
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void TappingALockedLevelLoadsNothing()
    {
        Load(1);
        Run("tap Level2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Active("loading"));
    }

    [Fact]
    public void CarouselChoosesTheLevelThatSelectLoads()
    {
        PlayerPrefs.SetInt("levels", 3);
        Load(1);
        Run("press Main Camera levelThreeClick");
        Assert.Equal("LevelRefrence3", Sprite("levelObj"));
        Run("press Main Camera SelectBtnClick");
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void SelectingALockedLevelLoadsNothing()
    {
        PlayerPrefs.SetInt("levels", 2);
        Load(1);
        Run("press Main Camera levelThreeClick", "press Main Camera SelectBtnClick");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Active("loading"));
    }

    [Fact]
    public void BackReturnsToMenuAfterHalfASecond()
    {
        GameController.FromReturn = true;
        Load(1);
        // The menu loads between 0.4 and 0.6 seconds after Back, so the first wait stays short of
        // that moment and the second passes it.
        Run("press Main Camera BackBtnClick", "wait 0.4");
        Assert.Equal(1, Application.loadedLevel);
        Run("wait 0.2");
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(GameController.FromReturn);
    }

    [Theory]
    [InlineData("SelectBtn", "select")]
    [InlineData("BackBtn", "back")]
    [InlineData("LeftArrow", "leftarrow")]
    [InlineData("RightArrow", "rightarrow")]
    public void PressedButtonsSwapSprites(string button, string image)
    {
        Load(1);
        string released = Sprite(image);
        // The Stay and Exit messages are sent to the camera. The image's sprite name gains "
        // pressed" while the button is held and loses it on release.
        Run("press Main Camera " + button + "Stay");
        Assert.Equal(released + " pressed", Sprite(image));
        Run("press Main Camera " + button + "Exit");
        Assert.Equal(released, Sprite(image));
    }
}
