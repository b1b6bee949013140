/*
 * Drives a fresh game scene frame by frame through the base class's walking, clicking and key
 * helpers, one test per player action or encounter. Each test checks what results in the active
 * scene, the player transform, the camera's reticles and picks, the cubes, the doors and the
 * single live lens volume. The engine's state is static, so the quit handler is unhooked before
 * its assert.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One test for each thing the player can do or meet in the game.
public class JobTests : Play
{
    [Fact]
    public void StartButtonLoadsOpStage()
    {
        scene.StartButton.StartGame();
        Assert.Equal("OpStage", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void QuitButtonQuits()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        scene.QuitButton.EndGame();
        // Removed before asserting so the handler never stays on the shared static event for later
        // tests.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void PlayerIntoSceneMoveLoadsMainStage()
    {
        GoTo(-20f, 0f);
        Assert.Equal("MainStage", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PlayerIntoGoalLoadsClear()
    {
        GoTo(-24f, 0f);
        Assert.Equal("Clear", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MouseTurnsThePlayerAndTiltsTheCamera()
    {
        // 45 mouse units make a quarter turn onto +x, and 15 units pitch the camera 30 degrees
        // (sin 30° = 0.5), so both axes work out to two degrees per unit.
        Mouse(45f, 0f);
        Assert.Equal(1f, player.forward.x, 3);
        Mouse(0f, 15f);
        Assert.Equal(0.5f, scene.Camera.transform.forward.y, 3);
        Frames(1, KeyCode.Escape);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Frames(1, KeyCode.Mouse0);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void ReleasingAButtonPicksTheCubeInSight()
    {
        // Reticle 0 follows the left button and reticle 1 the right.
        Assert.Equal(Color.red, scene.Camera.Reticle[0].color);
        Pick("Blue1", KeyCode.Mouse1);
        Assert.Equal(Color.blue, scene.Camera.Reticle[1].color);
        Assert.Same(scene.Cube("Blue1"), scene.Camera.SelectRightObject);
        Assert.Equal(new Color32(0, 0, 255, 150), scene.Camera.SelectImg2.color);
        Pick("Green1", KeyCode.Mouse0);
        Assert.Equal(Color.green, scene.Camera.Reticle[0].color);
        Assert.Same(scene.Cube("Green1"), scene.Camera.SelectLeftObject);
        Assert.Equal(new Color32(0, 255, 0, 150), scene.Camera.SelectImg1.color);
        // A half turn faces -z, where the laser test in RuleTests finds nothing to hit, and the
        // left reticle takes this cyan.
        Mouse(90f, 0f);
        Assert.Equal(new Color32(0, 255, 240, 255), scene.Camera.Reticle[0].color);
    }

    /// <summary>
    /// Same-colour and red-blue pairs both swap, in either order; Shift trades the two positions
    /// and starts both cubes' particles.
    /// </summary>
    [Theory]
    [InlineData("Red1", "Red2")]
    [InlineData("Blue1", "Blue2")]
    [InlineData("Blue1", "Red1")]
    [InlineData("Red1", "Blue1")]
    public void ShiftSwapsTwoPickedCubes(string left, string right)
    {
        Vector3 leftAt = Cube(left).position;
        Vector3 rightAt = Cube(right).position;
        Pick(left, KeyCode.Mouse0);
        Pick(right, KeyCode.Mouse1);
        Frames(1, KeyCode.LeftShift);
        Assert.Equal(rightAt, Cube(left).position);
        Assert.Equal(leftAt, Cube(right).position);
        Assert.True(Cube(left).GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Cube(right).GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void RAndTheResetZoneClearThePicks()
    {
        Pick("Red1", KeyCode.Mouse0);
        Pick("Red2", KeyCode.Mouse1);
        // R clears both picks, then a fresh pick is cleared by walking into the zone at x = 20, z
        // = 0.
        Frames(1, KeyCode.R);
        AssertCleared();
        Pick("Red1", KeyCode.Mouse0);
        GoTo(20f, 0f);
        AssertCleared();
    }

    /// <summary>
    /// Cleared picks point at the camera's ClearObject, and the two selection images go back to
    /// different idle tints.
    /// </summary>
    void AssertCleared()
    {
        Assert.Same(scene.Camera.ClearObject, scene.Camera.SelectLeftObject);
        Assert.Same(scene.Camera.ClearObject, scene.Camera.SelectRightObject);
        Assert.Equal(new Color32(0, 255, 200, 150), scene.Camera.SelectImg1.color);
        Assert.Equal(new Color32(0, 200, 255, 150), scene.Camera.SelectImg2.color);
    }

    [Fact]
    public void WasdWalksAtFourUnitsASecondWhereThePlayerFaces()
    {
        // 50 frames of W at 0.08 a frame add 4, so z = 10 means the player starts at z = 6; after
        // the quarter turn 25 frames add 2 along x, and A, which is left of +x, adds 2 to z.
        Frames(50, KeyCode.W);
        Assert.Equal(10f, player.position.z, 2);
        Mouse(45f, 0f);
        Frames(25, KeyCode.W);
        Assert.Equal(2f, player.position.x, 2);
        Frames(25, KeyCode.A);
        Assert.Equal(12f, player.position.z, 2);
    }

    [Fact]
    public void SpaceJumpsAndThePlayerFallsBack()
    {
        float peak = 0f;
        Frames(1, KeyCode.Space);
        for (int i = 0; i < 100; i++)
        {
            Frames(1);
            peak = Math.Max(peak, player.position.y);
        }
        // 7.5 up against 1.25 times gravity rises about 2.3.
        Assert.InRange(peak, 3.2f, 3.4f);
        Assert.Equal(1f, player.position.y, 3);
    }

    [Fact]
    public void TextCubesStepTheTutorialThroughFiveTexts()
    {
        List<string> seen = new List<string> { scene.TutorialText.text };
        // Holding S walks back through the text cubes, and only changes of text are recorded, so
        // five distinct texts in five records means none repeats or returns.
        for (int i = 0; i < 150; i++)
        {
            Frames(1, KeyCode.S);
            if (scene.TutorialText.text != seen[seen.Count - 1])
            {
                seen.Add(scene.TutorialText.text);
            }
        }
        Assert.Equal(5, new HashSet<string>(seen).Count);
        Assert.Equal(5, seen.Count);
    }

    [Fact]
    public void HeldButtonShowsItsLaserUpToTheCube()
    {
        // One frame of the left button shows only the left laser, straight ahead (same x at both
        // ends) to z = 11.5; an empty frame hides it.
        Frames(1, KeyCode.Mouse0);
        Assert.True(scene.LeftLaser.enabled);
        Assert.False(scene.RightLaser.enabled);
        Assert.Equal(scene.LeftLaser.GetPosition(0).x, scene.LeftLaser.GetPosition(1).x, 3);
        Assert.Equal(11.5f, scene.LeftLaser.GetPosition(1).z, 3);
        Frames(1);
        Assert.False(scene.LeftLaser.enabled);
    }

    [Fact]
    public void TeleportSwapPulsesTheLens()
    {
        // A single left pick is enough to swap; 25 frames after Shift (0.5 s) the lens is at its
        // peak.
        Pick("Red1", KeyCode.Mouse0);
        Assert.Equal(0f, Lens().intensity.value, 3);
        Frames(1, KeyCode.LeftShift);
        Frames(25);
        Assert.Equal(-80f, Lens().intensity.value, 0);
        Assert.Equal(0.8f, Lens().scale.value, 2);
    }

    [Fact]
    public void DoorOpensWhilePlayerIsInItsTrigger()
    {
        GoTo(4f, 0f);
        Assert.True(Open(scene.Door));
        GoTo(4f, 6f);
        Assert.False(Open(scene.Door));
    }

    [Fact]
    public void PadDoorOpensWhenEachPadHoldsItsColour()
    {
        // Teleport presses R first, so each swap uses only the named cube; red on the pad at x = 8
        // alone keeps the door shut, and adding green at x = 12 opens it.
        Teleport("Red1", 8f);
        Assert.False(Open(scene.PadDoor));
        Teleport("Green1", 12f);
        Assert.True(Open(scene.PadDoor));
        // The player passing through the red pad leaves it set.
        GoTo(8f, 0f);
        GoTo(8f, 6f);
        Assert.True(Open(scene.PadDoor));
    }

    [Fact]
    public void StandShowsWhileItsCubeIsOnThePad()
    {
        // The stand follows the cube, not the player: it stays while the player steps onto the pad
        // at x = 16 and off again, and hides one frame after Red1 is put away at z = 40.
        Teleport("Red1", 16f);
        Assert.True(scene.Stand.activeSelf);
        GoTo(16f, 0f);
        Assert.True(scene.Stand.activeSelf);
        Walk(0f, 6f);
        Assert.True(scene.Stand.activeSelf);
        Put("Red1", 16f);
        Frames(1);
        Assert.False(scene.Stand.activeSelf);
    }

    [Fact]
    public void CourseGoalSendsThePlayerBackAndLightsItsLamp()
    {
        GoTo(-4f, 0f);
        Assert.Equal(0f, player.position.x, 3);
        Assert.True(scene.GreenLamps[0].activeSelf);
        Assert.False(scene.RedLamps[0].activeSelf);
        Assert.False(scene.GreenLamps[1].activeSelf);
    }

    [Fact]
    public void FallZoneReturnsThePlayer()
    {
        GoTo(-16f, 0f);
        Assert.Equal(0f, player.position.x, 3);
    }

    [Fact]
    public void CubeResetZoneRestoresEveryCube()
    {
        // Red1 is moved by a swap with Blue1 and Red2 is turned by hand; the zone at x = 24
        // restores both position and rotation.
        Vector3 red = Cube("Red1").position;
        Pick("Red1", KeyCode.Mouse0);
        Pick("Blue1", KeyCode.Mouse1);
        Frames(1, KeyCode.LeftShift);
        Cube("Red2").rotation = Quaternion.Euler(0f, 45f, 0f);
        GoTo(24f, 0f);
        Assert.Equal(red, Cube("Red1").position);
        Assert.Equal(Quaternion.identity, Cube("Red2").rotation);
    }
}
