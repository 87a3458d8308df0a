/*
 * Checks the spa's four faces in order. On faces 1 to 3 a brush fills the Mask, a shower clears it
 * and unlocks the towel, and the towel dries the drops, sets an Animator trigger and unlocks the
 * next face's first tool. Face 4 goes through steam, a pimple remover, tweezers and two cucumber
 * plates to a zoomed finale. A tool counts as unlocked while its Image is a raycast target. Each
 * finished tool returns under "Tools" at y -400 with its handler disabled, and CleanFaces(n)
 * replays the first 3n finished drags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpaTests : GameTest
{
    /// <summary>Run by the engine each frame: the clips that PanelManege plays on other2 meanwhile.</summary>
    class Listener : MonoBehaviour
    {
        /// <summary>
        /// Clip names are collected every frame, so the test sees each clip that played on other2
        /// during a command, not just the last one.
        /// </summary>
        public readonly HashSet<string> heard = new HashSet<string>();
        void Update() { if (PanelManege.instance.other2.isPlaying) heard.Add(PanelManege.instance.other2.clip.name); }
    }

    /// <summary>Hidden, so a drag over it has the pointer over no raycast target.</summary>
    const string Nothing = "useCucumberPlate1";

    /// <summary>
    /// Fill and fade of the masks, dust, drops and plates are all read from the image's alpha.
    /// </summary>
    float Alpha(string path) { return Get<Image>(path).color.a; }

    bool Unlocked(string path) { return Get<Image>(path).raycastTarget; }

    Animator Animator() { return Get<Animator>("Parent"); }

    /// <summary>The tool is back at home, and its handler is off.</summary>
    void AtHomeAndOff<T>(string tool, float x) where T : Behaviour
    {
        var transform = game.Find(tool).transform;
        Assert.Equal("Tools", transform.parent.name);
        Assert.Equal(new Vector2(x, -400), (Vector2)transform.position);
        Assert.False(Get<T>(tool).enabled);
    }

    [Fact]
    public void FaceOneIsMaskedRinsedAndDried()
    {
        // Put on the game root, the listener is updated by the engine from the first drag on.
        var listener = game.root.AddComponent<Listener>();
        Run("tap SpaScreen", "drag face1/PinkBrush face1/Face 30");
        Assert.True(Alpha("face1/Mask") > 0.9f);
        Assert.True(Unlocked("face1/PinkShower"));
        // Home x is 0 for the brush, 150 for the shower and 300 for the towel.
        AtHomeAndOff<DragHandler>("face1/PinkBrush", 0);
        Assert.Same(game.panels.spark, game.panels.other.clip);
        Assert.Equal(RenderMode.ScreenSpaceCamera, Get<Canvas>("Scene").renderMode);

        Run("drag face1/PinkShower face1/Face 30");
        // The shower drag empties the Mask, dims the Dust and shows Drop1, and its water is
        // stopped once the drag ends.
        Assert.True(Alpha("face1/Mask") <= 0 && Alpha("face1/Dust") < 1 && Alpha("face1/Drop1") > 0.9f);
        Assert.False(Get<ParticleSystem>("face1/ShowerWater").isPlaying);
        Assert.True(Unlocked("face1/Towel"));
        AtHomeAndOff<DragHandler>("face1/PinkShower", 150);

        Run("drag face1/Towel face1/Face 80");
        Assert.True(Alpha("face1/Drop1") <= 0);
        Assert.True(Get<ParticleSystem>("face1/waterdrops").emissionRate < 0);
        // Exactly these three clips, and no others, play on other2 over face one.
        Assert.True(listener.heard.SetEquals(new[] { "scrub", "shower", "towel" }));
        Assert.True(Animator().enabled);
        Assert.Equal("isFirst", Animator().trigger);
        Assert.True(Unlocked("face2/Mask_Brush_2"));
        AtHomeAndOff<DragHandler>("face1/Towel", 300);
        // By 2.1 s after the towel the Animator has been turned off again.
        Run("wait 2.1");
        Assert.False(Animator().enabled);
    }

    [Fact]
    public void FaceTwoIsCleanedThenUnlocksTheThirdBrush()
    {
        CleanFaces(1);
        Run("drag face2/Mask_Brush_2 face2/Face 30");
        Assert.True(Alpha("face2/Mask") > 0.9f && Unlocked("face2/Shower"));
        Run("drag face2/Shower face2/Face 30");
        Assert.True(Alpha("face2/Mask") <= 0 && Alpha("face2/Dust") < 0.1f && Unlocked("face2/Towel"));
        // The first towel drag ends over no raycast target and must leave the towel usable, since
        // the second drag over the face still dries it.
        Run("drag face2/Towel " + Nothing + " 50", "drag face2/Towel face2/Face 50");
        Assert.True(Alpha("face2/Drop1") <= 0);
        Assert.Equal(RenderMode.ScreenSpaceCamera, Get<Canvas>("Scene").renderMode);
        Assert.Equal("isSecond", Animator().trigger);
        Assert.True(Unlocked("face3/Mask_Brush_3"));
        AtHomeAndOff<DragHandlerforsecondtool>("face2/Towel", 300);
    }

    [Fact]
    public void FaceThreeIsCleanedThenUnlocksTheSteam()
    {
        CleanFaces(2);
        Run("drag face3/Mask_Brush_3 face3/Face 30", "drag face3/Shower face3/Face 30");
        Assert.True(Alpha("face3/Mask") <= 0 && Unlocked("face3/Towel"));
        Run("drag face3/Towel " + Nothing + " 40", "drag face3/Towel face3/Face 40");
        Assert.True(Alpha("face3/Drop1") <= 0 && Unlocked("face4/Stream"));
        AtHomeAndOff<DragHandlerfortheardtool>("face3/Towel", 300);
        // Right after face three the trigger is still isSecond, and it turns to isThird within 1.1
        // s.
        Assert.Equal("isSecond", Animator().trigger);
        Run("wait 1.1");
        Assert.Equal("isThird", Animator().trigger);
    }

    [Fact]
    public void FaceFourIsSteamedPluckedAndCooledToTheFinale()
    {
        CleanFaces(3);
        // As with the towels, a steam drag that misses the face is followed by one over the face
        // that completes it.
        Run("drag face4/Stream " + Nothing + " 50", "drag face4/Stream face4/Face 51");
        Assert.True(Unlocked("Pimple_Remover"));
        Assert.False(Get<ParticleSystem>("StreamParticales").isPlaying);
        AtHomeAndOff<DragHandlerForStream>("face4/Stream", 0);

        // Pimple spots 0 to 5 are removed one at a time. The tweezers stay locked until the sixth
        // removal, spot 2, and the removed spots are hidden.
        Run("drag face4/Pimple_Remover 0", "drag face4/Pimple_Remover 1", "drag face4/Pimple_Remover 3", "drag face4/Pimple_Remover 4");
        Assert.False(Unlocked("SV_tweezers"));
        Run("drag face4/Pimple_Remover 5");
        Assert.False(Unlocked("SV_tweezers"));
        Run("drag face4/Pimple_Remover 2");
        Assert.True(Unlocked("SV_tweezers"));
        Assert.False(game.Find("face4/0").activeSelf || game.Find("face4/2").activeSelf);

        Run("drag face4/SV_tweezers ReyePart1", "drag face4/SV_tweezers ReyePart2", "drag face4/SV_tweezers LeyePart1", "drag face4/SV_tweezers LeyePart2");
        foreach (var brow in new[] { "ReyePart1", "ReyePart2", "LeyePart1", "LeyePart2" })
            Assert.Equal(RigidbodyType2D.Dynamic, Get<Rigidbody2D>(brow + "Hair").bodyType);
        Assert.True(Unlocked("CucumberPlate1") && Unlocked("CucumberPlate2"));
        Run("wait 1.1");
        Assert.Equal("isForth", Animator().trigger);

        Run("drag face4/CucumberPlate1 Left", "drag face4/CucumberPlate2 Right");
        Assert.False(game.Find("pouch_mask_L").activeSelf || game.Find("pouch_mask_R").activeSelf);
        // Effects are stopped here, so Final playing after the wait shows it started during the
        // finale.
        StopEffects();
        Run("wait 2.1");
        Assert.True(Get<ObjectZoom2>("SpaZoom").enabled);
        Assert.True(Get<ParticleSystem>("Final").isPlaying);
        // Both used plates have faded fully out.
        Assert.Equal(0, Alpha("useCucumberPlate1") + Alpha("useCucumberPlate2"));
        Run("wait 2.5");
        var scale = game.Find("SpaZoom").transform.localScale;
        // The final scale has a negative x, so SpaZoom ends mirrored at 0.6 size.
        Assert.Equal((-0.6f, 0.6f, 0.6f), (scale.x, scale.y, scale.z));
    }

    [Fact]
    public void LettingTheShowerOrTheSteamGoEarlyStopsItsWater()
    {
        // A shower drag of only 5 stops its water without unlocking the towel. The rest of
        // FacesCleaned, from the full shower drag on, then still finishes every face. A steam drag
        // of 30 falls short in the same way, where 51 was enough.
        Run("tap SpaScreen", "drag face1/PinkBrush face1/Face 30", "drag face1/PinkShower face1/Face 5");
        Assert.False(Get<ParticleSystem>("face1/ShowerWater").isPlaying);
        Assert.False(Unlocked("face1/Towel"));
        Run(FacesCleaned[1..]);
        Run("drag face4/Stream face4/Face 30");
        Assert.False(Get<ParticleSystem>("StreamParticales").isPlaying);
        Assert.False(Unlocked("Pimple_Remover"));
    }

    [Fact]
    public void ADragThatIsNotOverTheFaceFillsNothing()
    {
        // The drag ends over Dust, not Face, so the Mask stays empty and the shower stays locked.
        Run("tap SpaScreen", "drag face1/PinkBrush face1/Dust 30");
        Assert.Equal(0, Alpha("face1/Mask"));
        Assert.False(Unlocked("face1/PinkShower"));
    }

    [Fact]
    public void ALockedOrFinishedToolTakesNoDrag()
    {
        // The locked shower neither fills Drop1 nor leaves Tools.
        Run("tap SpaScreen", "drag face1/PinkShower face1/Face 30");
        Assert.Equal(0, Alpha("face1/Drop1"));
        Assert.Equal("Tools", game.Find("face1/PinkShower").transform.parent.name);
        Run("drag face1/PinkBrush face1/Face 30", "drag face1/PinkShower face1/Face 30", "drag face1/PinkBrush face1/Face 30");
        // Once the shower has cleared the Mask, a second brush drag does not fill it again.
        Assert.True(Alpha("face1/Mask") <= 0);
    }
}
