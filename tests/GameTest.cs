using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>A fresh game a test, built by the example, with prefs in a file of the test's own.</summary>
public abstract class GameTest : IDisposable
{
    protected static readonly string[] FacesCleaned =
    {
        "drag face1/PinkBrush face1/Face 30", "drag face1/PinkShower face1/Face 30", "drag face1/Towel face1/Face 80",
        "drag face2/Mask_Brush_2 face2/Face 30", "drag face2/Shower face2/Face 30", "drag face2/Towel face2/Face 100",
        "drag face3/Mask_Brush_3 face3/Face 30", "drag face3/Shower face3/Face 30", "drag face3/Towel face3/Face 80",
    };

    static readonly string[] EffectNames = { "Final", "SpaEffect", "StarBgParticle" };

    readonly string prefs = Path.GetTempFileName();
    protected Game game;

    protected GameTest() { Restart(); }

    /// <summary>Starts the game again, keeping the prefs file.</summary>
    protected void Restart()
    {
        Engine.Reset(prefs);
        game = new Game();
    }

    protected void Run(params string[] commands)
    {
        foreach (var command in commands) game.Run(command);
    }

    protected T Get<T>(string path) { return game.Find(path).GetComponent<T>(); }

    /// <summary>Which of the five screens are shown.</summary>
    protected bool[] Screens()
    {
        return Enumerable.Range(0, 5).Select(i => game.panels.transform.GetChild(i).gameObject.activeSelf).ToArray();
    }

    protected static bool[] Only(int shown, int count = 5) { return Enumerable.Range(0, count).Select(i => i == shown).ToArray(); }

    /// <summary>How many of the effects Final, SpaEffect and StarBgParticle play.</summary>
    protected int Effects()
    {
        return EffectNames.Count(name => Get<ParticleSystem>(name).isPlaying);
    }

    protected void StopEffects()
    {
        foreach (var name in EffectNames) Get<ParticleSystem>(name).Stop();
    }

    /// <summary>Opens the spa and cleans its first faces with each tool in turn.</summary>
    protected void CleanFaces(int faces)
    {
        Run("tap SpaScreen");
        Run(FacesCleaned.Take(3 * faces).ToArray());
    }

    public void Dispose() { File.Delete(prefs); }
}
