using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpaTests : GameTest
{
    [Fact]
    public void LettingTheSteamToolGoEarlyStopsTheSteam()
    {
        CleanFaces(3);
        Run("drag face4/Stream face4/Face 30");
        Assert.False(Get<ParticleSystem>("StreamParticales").isPlaying);
        Assert.False(Get<Image>("Pimple_Remover").raycastTarget);
    }
}
