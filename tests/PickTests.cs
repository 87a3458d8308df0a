/*
 * Checks the makeover screen ("makeup", a PANELACTIVE) and the dress-up screen ("dressup", a
 * scene1). A tap "screen.slot.sprite" must show that sprite in the slot's image, save its name in
 * PlayerPrefs under the slot's key, and start one effect. Restart keeps the prefs file, so picks
 * are checked to come back. The dress-up screen also shows the saved makeover picks on its own
 * face images.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PickTests : GameTest
{
    // Button slot, Image and saved key of each makeover pick.
    static readonly (string slot, string image, string key)[] Makeover =
    {
        ("Hijab", "Hijab", "Hijab"), ("eyeball", "eyeball", "eyeball"), ("eyeliner", "eyeliner", "eyeliner"),
        ("eyeshadow", "eyeshadow", "eyeshadow"), ("blush", "blush", "blush"), ("Lips", "lips", "Lips"),
        ("eyelash", "eyelash", "eyelash"), ("eyebrow", "eyebrow", "eyebrow"), ("eyeNeckless", "nec", "nec"),
        ("ereings", "ear", "earMackup"),
    };

    /// <summary>
    /// In every row here the slot, image and key share one name, unlike the last two Makeover rows.
    /// </summary>
    static readonly (string slot, string image, string key)[] Dressup =
    {
        ("Hijab", "Hijab", "Hijab"), ("dress", "dress", "dress"), ("bag", "bag", "bag"), ("nec", "nec", "nec"), ("shoes", "shoes", "shoes"),
    };

    /// <summary>
    /// Each pick is checked for the sprite name on the image, the saved string and exactly one
    /// playing effect. At the end, the screen's Hijab image must still be active.
    /// </summary>
    void Pick(string screen, (string slot, string image, string key)[] picks, string sprite)
    {
        foreach (var (slot, image, key) in picks)
        {
            // Stopping the effects first makes the count below show only what this one tap
            // started.
            StopEffects();
            Run("tap " + screen + "." + slot + "." + sprite);
            Assert.Equal(sprite, Get<Image>(screen + "/" + image).sprite.name);
            Assert.Equal(sprite, PlayerPrefs.GetString(key));
            Assert.Equal(1, Effects());
        }
        Assert.True(game.Find(screen + "/Hijab").activeSelf);
    }

    [Fact]
    public void AMakeoverPickIsShownSavedAndSparkles()
    {
        Run("tap MackUpScreen");
        Pick("makeup", Makeover, "2");
    }

    [Fact]
    public void TheMakeoverPicksComeBackAfterARestart()
    {
        Run("tap MackUpScreen", "tap makeup.Lips.2");
        Restart();
        Run("tap MackUpScreen");
        var makeover = game.Find("makeup").GetComponent<PANELACTIVE>();
        // Sprite names count from 1 and the arrays from 0, so the pick "Lips.2" is lipsSprite[1].
        Assert.Same(makeover.lipsSprite[1], makeover.lips.sprite);
        Pick("makeup", Makeover, "3");
        Restart();
        Run("tap MackUpScreen");
        makeover = game.Find("makeup").GetComponent<PANELACTIVE>();
        Assert.Same(makeover.lipsSprite[2], makeover.lips.sprite);
        // By the same offset, ear sprite "3" is earings[2].
        Assert.Same(makeover.earings[2], makeover.ear.sprite);
        foreach (var (slot, image, key) in Makeover) Assert.Equal("3", Get<Image>("makeup/" + image).sprite.name);
    }

    [Fact]
    public void DressUpPicksAndTheMakeoverComeBackOnTheDressUpScreen()
    {
        Run("tap DressupView", "tap dressup.dress.2");
        Restart();
        Run("tap DressupView");
        // The null-conditional makes a missing sprite fail the assert instead of throwing.
        Assert.Equal("2", Get<Image>("dressup/dress").sprite?.name);
        Run("tap MackUpScreen");
        Pick("makeup", Makeover, "1");
        Run("tap DressupView");
        Pick("dressup", Dressup, "2");
        Restart();
        Run("tap DressupView");
        var dresser = game.Find("dressup").GetComponent<scene1>();
        Assert.Same(dresser.shoesSprite[1], dresser.shoes.sprite);
        Assert.Same(dresser.lipsSprite[0], dresser.lips.sprite);
        // Both screens save Hijab under the key "Hijab", so the later dress-up pick "2" replaces
        // the makeover's "1" here.
        foreach (var image in new[] { "Hijab", "dress", "bag", "nec", "shoes" }) Assert.Equal("2", Get<Image>("dressup/" + image).sprite.name);
        // The face images on the dress-up screen show the makeover picks "1" saved earlier from
        // the other screen.
        foreach (var image in new[] { "eyeball", "eyeliner", "eyeshadow", "blush", "lips", "eyelash", "eyebrow" })
            Assert.Equal("1", Get<Image>("dressup/" + image).sprite.name);
    }

    [Fact]
    public void NoNewEffectPlaysWhileTheSparkPlays()
    {
        foreach (var (view, screen, pick) in new[] { ("MackUpScreen", "makeup", "Lips.1"), ("DressupView", "dressup", "bag.1") })
        {
            Run("tap " + view);
            // Spark is not one of the three effects that Effects() counts, so it can play while
            // StopEffects clears those three. The assert then shows that a pick made during the
            // spark starts none of them.
            Get<ParticleSystem>(screen + "/Spark").Play();
            StopEffects();
            Run("tap " + screen + "." + pick);
            Assert.Equal(0, Effects());
        }
    }
}
