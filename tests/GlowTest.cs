/*
 * Each test builds a new player through Scene, plays frames, sends trigger messages and checks
 * which sr glows are lit and which particle clones exist.
 */
using UnityEngine;
using Xunit;

public class GlowTest : SceneTest {
    private readonly GlowColorController glow;

    public GlowTest() {
        glow = Scene.Glow();
    }

    [Fact]
    public void TaggedTouchLightsItsGlowAndBurstUntilASecondLater() {
        Scene.Play(1);
        Scene.Touch(glow, "GlowYellow");
        Assert.Equal(new[] { "sr2" }, Scene.Lit(glow));
        ParticleSystem burst = Assert.Single(Scene.Bursts());
        Assert.Equal("ptCircleYellow(Clone)", burst.gameObject.name);
        Assert.Equal(glow.transform.position, burst.transform.position);
        // The touch came at one second, so 0.75 s later sr2 is still lit, and the frame that
        // reaches a full second after the touch turns it off.
        Scene.Play(0.75f);
        Assert.Equal(new[] { "sr2" }, Scene.Lit(glow));
        Scene.Play(0.25f);
        Assert.Empty(Scene.Lit(glow));
    }

    [Fact]
    public void UntaggedTouchLightsNothingAndExitClearsAtOnce() {
        Scene.Play(1);
        Scene.Touch(glow, "Untagged");
        Assert.Empty(Scene.Lit(glow));
        Assert.Empty(Scene.Bursts());
        Collider red = Scene.Touch(glow, "Red");
        Assert.Equal(new[] { "sr7" }, Scene.Lit(glow));
        glow.gameObject.SendMessage("OnTriggerExit", red);
        Assert.Empty(Scene.Lit(glow));
    }

    [Fact]
    public void GlowsAreForcedOffForTheFirstSecondOnly() {
        // sr5 set on at 0.25 s is off again a frame later, but set on at 1 s it stays lit.
        Scene.Play(0.25f);
        glow.sr5.SetActive(true);
        Scene.Play(0.25f);
        Assert.Empty(Scene.Lit(glow));
        Scene.Play(0.5f);
        glow.sr5.SetActive(true);
        Scene.Play(0.25f);
        Assert.Equal(new[] { "sr5" }, Scene.Lit(glow));
    }
}
