/*
 * Checks the main flow through game.panels. Its five children are the screens: 0 main, 1 levels, 2
 * makeup, 3 spa and 4 dress-up, and Only builds the expected pattern. The tests cover one screen
 * shown at a time, the back key, the sound toggle and its saved setting, the store links, the
 * level steps slider and the one-second lock on tabs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest
{
    /// <summary>
    /// The result is true only when all four sources match, so AllSoundPlays(false) needs every one
    /// silent.
    /// </summary>
    bool AllSoundPlays(bool on)
    {
        var panels = game.panels;
        return new[] { panels.bg, panels.other, panels.other1, panels.other2 }.All(source => source.isPlaying == on);
    }

    [Fact]
    public void StartShowsTheMainScreenAndLoopsTheMusic()
    {
        Assert.Equal(Only(0), Screens());
        Assert.Same(game.panels.bgMusic, game.panels.bg.clip);
        Assert.True(game.panels.bg.loop && game.panels.other2.loop);
        Assert.True(AllSoundPlays(true));
    }

    [Fact]
    public void EachButtonShowsItsScreenAlone()
    {
        // Escape from the level screen hides LevelParent first, so the loop starts with it hidden
        // and only the final LevelView tap shows it again.
        Run("tap LevelView", "key Escape");
        Assert.False(game.panels.LevelParent.activeSelf);
        foreach (var (tap, screen) in new[] { ("LevelDirect", 1), ("DressupView", 4), ("SpaScreen", 3), ("MackUpScreen", 2), ("MainView", 0), ("LevelView", 1) })
        {
            Run("tap " + tap);
            Assert.Equal(Only(screen), Screens());
            // SpaPanel is active only while screen 3, the spa, is shown.
            Assert.Equal(screen == 3, game.panels.SpaPanel.activeSelf);
        }
        Assert.True(game.panels.LevelParent.activeSelf);
    }

    [Fact]
    public void AskingForTheShownScreenLeavesItAsItIs()
    {
        // Tapping MackUpScreen while it is already shown must not reset the tabs. The 1.1 s wait
        // clears the one-second tab lock, so tab2 takes, and it is index 2 of three.
        Run("tap MackUpScreen", "tap makeup.tab1", "tap MackUpScreen", "wait 1.1", "tap makeup.tab2");
        Assert.Equal(Only(2, 3), game.Find("makeup").GetComponent<PANELACTIVE>().Panels.Select(tab => tab.activeSelf));
    }

    [Fact]
    public void TheSoundButtonTogglesTheSoundItsIconAndTheSetting()
    {
        Run("tap sound");
        Assert.Equal("soundoff", Get<Image>("main/Sound").sprite.name);
        Assert.True(AllSoundPlays(false));
        // The saved value is inverted: 1 means sound off and 0 means on.
        Assert.Equal(1, PlayerPrefs.GetInt("issound"));
        Run("tap sound");
        Assert.Equal("soundon", Get<Image>("main/Sound").sprite.name);
        Assert.True(AllSoundPlays(true));
        Assert.Equal(0, PlayerPrefs.GetInt("issound"));
    }

    [Fact]
    public void SoundTurnedOffStaysOffAfterARestart()
    {
        Run("tap sound");
        Restart();
        // After a restart, both the icon and the sources follow the saved setting.
        Assert.Equal("soundoff", Get<Image>("main/Sound").sprite.name);
        Assert.True(AllSoundPlays(false));
    }

    [Fact]
    public void TheLinksOpenTheirStoreAddresses()
    {
        var output = new StringWriter();
        var was = Console.Out;
        Console.SetOut(output);
        try { Run("tap RateUs", "tap moreApps"); }
        finally { Console.SetOut(was); }
        // The links are checked by the "OpenURL" line each one writes to the console.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.princesswedding", output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.stickerapp&hl=en", output.ToString());
    }

    [Fact]
    public void TheBackKeyGoesToTheMainScreenAndFromThereQuits()
    {
        // The first Escape, from a screen other than main, only returns to main and hides
        // LevelParent. A second Escape from main requests quit.
        Run("tap LevelDirect", "key Escape");
        Assert.Equal(Only(0), Screens());
        Assert.False(game.panels.LevelParent.activeSelf);
        Assert.False(Application.quitRequested);
        Run("key Escape");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void TheStepsMoveToTheNextMarkerInHalfASecond()
    {
        Run("tap LevelView", "tap stepRight", "wait 0.25");
        // At 0.25 s the steps are partway, neither at the 668 target nor where they started.
        Assert.InRange(game.Find("Steps").transform.position.x, 669, 1499);
        Run("wait 0.3");
        Assert.Equal(668, game.Find("Steps").transform.position.x);
        Run("tap stepRight", "wait 0.55");
        // The next marker to the right is at x -17, and stepLeft brings the steps back to 668.
        Assert.Equal(-17, game.Find("Steps").transform.position.x);
        Run("tap stepLeft", "wait 0.55");
        Assert.Equal(668, game.Find("Steps").transform.position.x);
    }

    [Fact]
    public void TheStepsIgnoreATapFromOutsideTheirBands()
    {
        // The taps that come while the steps are still moving are dropped, so the steps end at the
        // first target, 668.
        Run("tap LevelView", "tap stepRight", "wait 0.25", "tap stepRight", "tap stepLeft", "wait 0.3");
        Assert.Equal(668, game.Find("Steps").transform.position.x);
        // x 300 lies outside the bands where a tap acts, so both taps after it leave the steps
        // where they are.
        game.Find("Steps").transform.position = new Vector3(300, 0, 0);
        Run("tap stepRight", "tap stepLeft", "wait 0.55");
        Assert.Equal(300, game.Find("Steps").transform.position.x);
    }

    [Fact]
    public void ATabShowsItsPanelAlone()
    {
        Run("tap MackUpScreen", "tap makeup.tab2");
        Assert.Equal(Only(2, 3), game.Find("makeup").GetComponent<PANELACTIVE>().Panels.Select(tab => tab.activeSelf));
        Run("tap DressupView", "tap dressup.tab1");
        Assert.Equal(Only(1, 3), game.Find("dressup").GetComponent<scene1>().Panels.Select(tab => tab.activeSelf));
    }

    [Fact]
    public void ATabTappedWithinASecondIsIgnoredAndWorksAfterIt()
    {
        foreach (var screen in new[] { "makeup", "dressup" })
        {
            // The second tab comes 0.5 s after the first, inside the one-second lock, so tab1
            // stays shown. After 0.6 s more, 1.1 s in all, tab2 takes.
            Run(screen == "makeup" ? "tap MackUpScreen" : "tap DressupView", "tap " + screen + ".tab1", "wait 0.5", "tap " + screen + ".tab2");
            Assert.True(game.Find(screen + "/tab1").activeSelf);
            Assert.False(game.Find(screen + "/tab2").activeSelf);
            Run("wait 0.6", "tap " + screen + ".tab2");
            Assert.True(game.Find(screen + "/tab2").activeSelf);
        }
    }
}
