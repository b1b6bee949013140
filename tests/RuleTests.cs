/*
 * Checks the rules behind each player action on a fresh scene: which picks may swap, when a
 * teleport lands and frees the player, how long messages and the lens pulse last, the pitch limit
 * and the single jump. It also checks door and exit conditions, and builds an extra three-pad door
 * where cubes are set by hand.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The rules and branches under what the player does.
public class RuleTests : Play
{
    [Fact]
    public void SameCubeOnBothButtonsDoesNotSwap()
    {
        Vector3 at = Cube("Red1").position;
        // One cube on both buttons makes no swap, no particles and no message.
        Pick("Red1", KeyCode.Mouse0);
        Pick("Red1", KeyCode.Mouse1);
        Frames(1, KeyCode.LeftShift);
        Assert.Equal(at, Cube("Red1").position);
        Assert.False(Cube("Red1").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(scene.Camera.CantText.color.a <= 0f);
    }

    [Theory]
    [InlineData("Red1", KeyCode.Mouse0)]
    [InlineData("Red1", KeyCode.Mouse1)]
    [InlineData("Green1", KeyCode.Mouse0)]
    [InlineData("Green1", KeyCode.Mouse1)]
    public void TeleportPickTradesThePlayerWithTheCubeAfterHalfASecond(string cube, KeyCode button)
    {
        Pick(cube, button);
        Vector3 start = player.position;
        Vector3 at = Cube(cube).position;
        Rigidbody body = Cube(cube).GetComponent<Rigidbody>();
        Frames(1, KeyCode.LeftShift);
        // Shift's frame plus 24 more leave the player in place, and the 25th frame after Shift
        // (0.5 s) trades places.
        Frames(24);
        Assert.Equal(start, player.position);
        Frames(1);
        Assert.Equal(at, player.position);
        Assert.Equal(start, Cube(cube).position);
        Assert.True(body.isKinematic);
        // Four frames of W still hold the player; within two more the cube's body is dynamic again
        // and the player moves on.
        Frames(4, KeyCode.W);
        Assert.Equal(at, player.position);
        Frames(2, KeyCode.W);
        Assert.False(body.isKinematic);
        Assert.True(player.position.z > at.z);
    }

    [Fact]
    public void PairWithNoRuleShowsTheCantTextThenFadesIt()
    {
        Pick("Green1", KeyCode.Mouse0);
        Pick("Blue1", KeyCode.Mouse1);
        Frames(1, KeyCode.LeftShift);
        // Green with blue has no rule; the message holds at 220/255 alpha for at least 46 frames,
        // then fades within the next 10.
        Assert.Equal(220f / 255f, scene.Camera.CantText.color.a, 3);
        Frames(45);
        Assert.Equal(220f / 255f, scene.Camera.CantText.color.a, 3);
        Frames(10);
        Assert.True(scene.Camera.CantText.color.a < 0.8f);
    }

    [Fact]
    public void PitchIsHeldWithinNinetyDegrees()
    {
        // At two degrees per unit, 100 units asks 200° and stops at 90°; -30 brings it to 30°
        // (0.5), and -100 stops at -90°.
        Mouse(0f, 100f);
        Assert.Equal(1f, scene.Camera.transform.forward.y, 3);
        Mouse(0f, -30f);
        Assert.Equal(0.5f, scene.Camera.transform.forward.y, 3);
        Mouse(0f, -100f);
        Assert.Equal(-1f, scene.Camera.transform.forward.y, 3);
    }

    [Fact]
    public void NoJumpInTheAir()
    {
        float peak = 0f;
        Frames(1, KeyCode.Space);
        Frames(10);
        Frames(1, KeyCode.Space);
        for (int i = 0; i < 60; i++)
        {
            Frames(1);
            peak = System.Math.Max(peak, player.position.y);
        }
        // 3.4 is the top of a single jump's peak range, so a second Space in the air adds no lift.
        Assert.True(peak < 3.4f);
    }

    [Fact]
    public void PadDoorOfThreeNeedsEveryColourAndShutsWhenOneLeaves()
    {
        // Pads at x = 40, 44 and 48 want red, blue and green in that order, as the puts show; a
        // frame passes before and after each change.
        Animator door = GameScene.Pads("Pads3", new Vector3(40f, 1f, 40f), 0, 1, 2);
        Frames(1);
        Put("Red1", 40f);
        Put("Blue1", 44f);
        Frames(1);
        Assert.False(Open(door));
        Put("Blue2", 48f);
        Frames(2);
        Assert.False(Open(door));
        Put("Blue2", 60f);
        Put("Green1", 48f);
        Frames(2);
        Assert.True(Open(door));
        Put("Red1", 60f);
        Frames(2);
        Assert.False(Open(door));
    }

    [Fact]
    public void ExitHidesOnlyWhenAllThreeCoursesAreCleared()
    {
        // Two cleared courses keep the exit; the third hides it.
        GoTo(-12f, 0f);
        GoTo(-4f, 0f);
        Assert.True(scene.Exit.activeSelf);
        GoTo(-8f, 0f);
        Assert.False(scene.Exit.activeSelf);
    }

    [Fact]
    public void LaserReachesTwentyUnitsWhenNothingIsHitAndHidesOnRelease()
    {
        Mouse(90f, 0f);
        Frames(1, KeyCode.Mouse1);
        Vector3 d = scene.RightLaser.GetPosition(1) - scene.RightLaser.GetPosition(0);
        Assert.Equal(-20f, d.z, 3);
        Assert.True(scene.RightLaser.enabled);
        Frames(1);
        Assert.False(scene.RightLaser.enabled);
    }

    [Fact]
    public void LensPulseLastsOneSecondAndASecondCallDoesNotExtendIt()
    {
        Assert.Equal(1f, Lens().scale.value, 3);
        // A second call 30 frames in does not restart the one-second pulse: 55 frames after the
        // first call intensity is back to 0.
        scene.PostProcess.activeTrue();
        Frames(25);
        Assert.Equal(-80f, Lens().intensity.value, 0);
        Assert.Equal(0.8f, Lens().scale.value, 2);
        Frames(5);
        scene.PostProcess.activeTrue();
        Frames(25);
        Assert.Equal(0f, Lens().intensity.value, 2);
        Frames(20);
        Assert.Equal(0f, Lens().intensity.value, 2);
    }

    [Fact]
    public void FallZoneAndSceneMoveLeaveOtherBodiesAlone()
    {
        Vector3 fall = new Vector3(-16f, 1f, 0f);
        Cube("Blue2").position = fall;
        Frames(2);
        Assert.Equal(fall, Cube("Blue2").position);
        Cube("Blue2").position = new Vector3(-20f, 1f, 0f);
        Frames(2);
        // Blue2 in the zone at x = -20 leaves the active scene as Title.
        Assert.Equal("Title", SceneManager.GetActiveScene().name);
    }
}
