/*
 * Drives Game end to end. Each test builds a fresh Game, presses keys or buttons through Run and
 * Click, and checks text, audio and button state. Start saves the three preferences before
 * building the Game. Because preferences live in files and step is static, values carry over
 * between Game instances and between tests.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Xunit;

public class GameTests
{
    static Game Start(int pewCount, int tCount, int step)
    {
        PlayerPrefs.SetInt("PewCount", pewCount);
        PlayerPrefs.SetInt("TCount", tCount);
        PlayerPrefs.SetInt("Step", step);
        return new Game();
    }

    [Fact]
    public void EscapeShowsPanelThenQuits()
    {
        var game = new Game();
        int quits = 0;
        Application.quitting += () => quits++;
        game.Run(0.1, KeyCode.Escape);
        game.Click("Quit");
        game.Run(0.1, KeyCode.Escape);
        // The first Escape is expected only to open the panel, and the Quit click and the second
        // Escape each quit once.
        Assert.Equal(2, quits);
    }

    [Fact]
    public void MuteAndUnMuteSwapMusicAndButtons()
    {
        var game = new Game();
        var music = game.root.GetComponent<AudioSource>();
        game.Click("Mute");
        Assert.True(music.mute && !game.buttons["Mute"].activeInHierarchy);
        game.Click("UnMute");
        Assert.False(music.mute || game.buttons["UnMute"].activeInHierarchy);
    }

    [Fact]
    public void CountsStartFromSeedsGrowAndAreKept()
    {
        var game = Start(0, 0, 1);
        game.Run(0.1);
        // With zero seeds, one frame shows these fixed starting counts.
        Assert.Equal("70500000", game.pew.text_count.text);
        Assert.Equal("70523600", game.tseries.text_count.text);
        game.Run(200);
        Assert.True(int.Parse(game.pew.text_count.text) > 70500000);
        Assert.True(int.Parse(game.tseries.text_count.text) > 70523600);
        // A second Game reads the saved preferences and shows the same T-Series count, so the
        // count was stored.
        Assert.Equal(game.tseries.text_count.text, new Game().tseries.text_count.text);
        game = Start(0, 0, 16);
        game.Run(0.1);
        // With step 16, the T-Series animation is expected to play within one frame.
        Assert.True(game.tseries.moving_numbers.GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void SubscribeAddsTheStep()
    {
        var game = Start(100, 1, 3);
        game.Click("UpdateText");
        // 100 plus step 3 gives 103, and the floating text reads "+3 ".
        Assert.Equal("103", game.pew.text_count.text);
        Assert.Equal("+3 ", game.pew.moving_numbers.GetComponent<Text>().text);
    }

    [Fact]
    public void StepRisesOnceAMinuteAndIsKept()
    {
        var game = Start(1, 1, 1);
        // A skipped ad leaves step at 1. Two finished ads raise it only once, to 2, until 61
        // seconds have passed.
        Advertisement.result = ShowResult.Skipped;
        game.Click("ShowAds");
        Assert.Equal(1, SubsButton.step);
        Advertisement.result = ShowResult.Finished;
        game.Click("ShowAds");
        game.Click("ShowAds");
        Assert.Equal(2, SubsButton.step);
        game.Run(61);
        game.Click("ShowAds");
        // A new Game's ShowAds label shows the step after the later ad, so the step is kept.
        Assert.Equal("x3", new Game().buttons["ShowAds"].transform.GetChild(0).gameObject.GetComponent<Text>().text);
    }
}
