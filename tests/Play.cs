using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

// The engine is one static scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays a fresh example scene as a player would, 0.02 s a frame.
public abstract class Play
{
    protected readonly GameScene scene = new GameScene();

    protected Play()
    {
        // Moves are held for the first 0.1 s.
        Frames(5);
    }

    protected Transform player => scene.Player.transform;

    protected Transform Cube(string name) => scene.Cube(name).transform;

    protected void Frames(int count, params KeyCode[] held)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Step(0.02f, 0f, 0f, held);
        }
    }

    protected void Mouse(float x, float y) => Host.Step(0.02f, x, y);

    // Facing +z, walks along x, then along z, at 0.08 units a frame.
    protected void Walk(float dx, float dz)
    {
        Frames((int)Math.Round(Math.Abs(dx) / 0.08f), dx > 0f ? KeyCode.D : KeyCode.A);
        Frames((int)Math.Round(Math.Abs(dz) / 0.08f), dz > 0f ? KeyCode.W : KeyCode.S);
    }

    // Back to the row at z = 6, along it to x, then to z.
    protected void GoTo(float x, float z)
    {
        Walk(0f, 6f - player.position.z);
        Walk(x - player.position.x, z - 6f);
    }

    // Looks at the cube from the row at z = 6 and clicks.
    protected void Pick(string cube, KeyCode button)
    {
        GoTo(Cube(cube).position.x, 6f);
        Frames(1, button);
        Frames(1);
    }

    // Trades places with the cube while standing on the pad at x, so the cube lands on it.
    protected void Teleport(string cube, float padX)
    {
        Frames(1, KeyCode.R);
        Pick(cube, KeyCode.Mouse0);
        GoTo(padX, 0f);
        Frames(1, KeyCode.LeftShift);
        Frames(30);
    }

    // Sets the cube down at x on the row at z = 40, away from the scene's zones.
    protected void Put(string cube, float x) => Cube(cube).position = new Vector3(x, 1f, 40f);

    protected static LensDistortion Lens() => (LensDistortion)PostProcessManager.instance.volumes.Single().settings[0];

    protected static bool Open(Animator door) => door.GetBool("Open");
}
