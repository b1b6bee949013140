// The start: does the engine's part for the scene of GameScene. It reads one line a step from
// standard input, "[N] [names…]": N frames of 0.02 s (default 1) with the named keys and mouse
// buttons held (W, A, S, D, Space, LeftShift, R, Escape, Mouse0, Mouse1), "MouseX=v" and "MouseY=v"
// for the mouse's move on each of those frames, and "start" or "quit" to press the title's
// buttons. After each line it prints what the screen would show; it ends with the input or when
// the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        GameScene scene = new GameScene();
        bool quit = false;
        Application.quitting += () => quit = true;
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            int frames = 1;
            float mouseX = 0f;
            float mouseY = 0f;
            List<KeyCode> held = new List<KeyCode>();
            foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                if (int.TryParse(word, out int n))
                {
                    frames = n;
                }
                else if (word == "start")
                {
                    scene.StartButton.StartGame();
                }
                else if (word == "quit")
                {
                    scene.QuitButton.EndGame();
                }
                else if (word.StartsWith("MouseX="))
                {
                    mouseX = float.Parse(word.Substring(7), CultureInfo.InvariantCulture);
                }
                else if (word.StartsWith("MouseY="))
                {
                    mouseY = float.Parse(word.Substring(7), CultureInfo.InvariantCulture);
                }
                else if (Enum.TryParse(word, true, out KeyCode key))
                {
                    held.Add(key);
                }
                else
                {
                    Console.WriteLine("unknown: " + word);
                }
            }
            if (quit)
            {
                Console.WriteLine("quit");
                break;
            }
            for (int i = 0; i < frames; i++)
            {
                Host.Step(0.02f, mouseX, mouseY, held.ToArray());
            }
            Console.WriteLine(Screen(scene));
        }
    }

    // One line of what the screen would show.
    static string Screen(GameScene scene)
    {
        CameraControll camera = scene.Camera;
        Vector3 facing = scene.Player.transform.forward;
        Vector3 look = camera.transform.forward;
        Color reticle = camera.Reticle[0].color;
        PostProcessVolume volume = PostProcessManager.instance.volumes.LastOrDefault();
        LensDistortion lens = volume == null ? null : (LensDistortion)volume.settings[0];
        string lamps = string.Concat(scene.GreenLamps.Select(l => l.activeSelf ? "G" : "R"));
        string cubes = string.Join(" ", scene.Cubes.Select(c => c.name + c.transform.position));
        return string.Format(CultureInfo.InvariantCulture,
            "scene={0} pos={1} yaw={2:0} pitch={3:0} cursor={4} reticle=({5:0},{6:0},{7:0}) left={8} right={9} tutorial=\"{10}\" cant={11:0.00} lasers={12}{13} lens={14:0.0}/{15:0.00} door={16} padDoor={17} stand={18} lamps={19} exit={20} cubes: {21}",
            SceneManager.GetActiveScene().name, scene.Player.transform.position,
            Math.Atan2(facing.x, facing.z) * 180 / Math.PI, Math.Asin(look.y) * 180 / Math.PI, Cursor.lockState,
            reticle.r * 255, reticle.g * 255, reticle.b * 255, camera.SelectLeftObject.name, camera.SelectRightObject.name,
            scene.TutorialText.text?.Replace("\n", " / "), Math.Max(0f, camera.CantText.color.a),
            scene.LeftLaser.enabled ? "L" : "-", scene.RightLaser.enabled ? "R" : "-",
            lens == null ? 0f : lens.intensity.value, lens == null ? 1f : lens.scale.value,
            Open(scene.Door), Open(scene.PadDoor), scene.Stand.activeSelf ? "shown" : "hidden", lamps,
            scene.Exit.activeSelf ? "shown" : "hidden", cubes);
    }

    static string Open(Animator door) => door.GetBool("Open") ? "open" : "shut";
}
