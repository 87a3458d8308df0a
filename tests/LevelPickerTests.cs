/*
 * Checks that the level picker turns one page per turn, 1000 units of anchored x to the left each,
 * over three pages, and lights the matching dot with the Colorfull sprite. The first class builds
 * a bare LevelPanel by hand and calls RightProcess directly. The second drives the whole game with
 * taps and waits, and checks that a turn during a slide, or past either end, is dropped.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelPickerTests
{
    [Fact]
    public void RightProcessTurnsThePagesUntilTheLastAndRefusesAThird()
    {
        // A new temp prefs file gives this hand-built picker a fresh engine without the GameTest
        // base, which would build the whole game.
        Engine.Reset(System.IO.Path.GetTempFileName());
        var pages = new GameObject("Pages");
        var picker = pages.AddComponent<LevelPanel>();
        picker.PanelParent = pages;
        picker.rectTransform = (RectTransform)pages.transform;
        picker.Colorfull = new Sprite();
        picker.black = new Sprite();
        picker.Dot = new GameObject[3];
        for (int i = 0; i < 3; i++) (picker.Dot[i] = new GameObject("Dot" + i)).AddComponent<Image>();
        Engine.Frame();

        // Each row is the expected x and lit dot after one more right turn: -1000 and dot 1, then
        // -2000 and dot 2, then still -2000 and dot 2, because the third page is the last.
        foreach (var (page, dot) in new[] { (-1000f, 1), (-2000f, 2), (-2000f, 2) })
        {
            picker.RightProcess();
            // The 70 frames let the slide finish, so the assert reads where the page rests, not a
            // point partway.
            for (int i = 0; i < 70; i++) Engine.Frame();
            Assert.Equal(page, picker.rectTransform.anchoredPosition.x);
            Assert.Same(picker.Colorfull, picker.Dot[dot].GetComponent<Image>().sprite);
            // The dot for the page just left goes back to the black sprite.
            Assert.Same(picker.black, picker.Dot[dot - 1].GetComponent<Image>().sprite);
        }
    }
}

public class LevelPickerRuleTests : GameTest
{
    [Fact]
    public void ATurnWhileSlidingOrPastTheFirstPageIsIgnored()
    {
        var pages = game.Find("Pages").GetComponent<LevelPanel>();
        // The second right tap comes 0.5 s after the first, while that slide still runs, so it is
        // dropped and the page rests at -1000, not -2000.
        Run("tap LevelView", "tap pageRight", "wait 0.5", "tap pageRight", "wait 0.6");
        Assert.Equal(-1000, pages.rectTransform.anchoredPosition.x);
        // Each turn is followed by its expected x and dot. Right goes to -2000, left back to
        // -1000, left to 0, and a further left stays at 0 because the first page has nothing
        // before it.
        foreach (var (turn, page, dot) in new[] { ("pageRight", -2000f, 2), ("pageLeft", -1000f, 1), ("pageLeft", 0f, 0), ("pageLeft", 0f, 0) })
        {
            // Waiting 1.1 s lets each slide end, so no turn here is dropped for coming too soon.
            Run("tap " + turn, "wait 1.1");
            Assert.Equal(page, pages.rectTransform.anchoredPosition.x);
            // The lit dot follows the page as x = -1000 * dot, for example dot 2 at -2000.
            Assert.Same(pages.Colorfull, Get<Image>("Dot" + dot).sprite);
        }
    }
}
