// Builds in code the one scene that the game's scenes would hold (they are not written): every
// script of src/, placed and wired as the editor would wire them. The start and the tests share it.
// The player starts at (0, 1, 6) facing +z. Ahead, the cubes stand in a row at z = 12, two units
// apart from x = 0. Behind, the tutorial cubes stand along x = 0, and the other triggers in a row
// at z = 0, four units apart: the door, the pads and the stand pad, the Reset zone and the cube
// reset on the right (+x); the three course goals, the fall zone, the scene move and the goal on
// the left (-x).
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class GameScene
{
    public readonly GameObject Player;
    public readonly CameraControll Camera;
    public readonly LineRenderer LeftLaser;
    public readonly LineRenderer RightLaser;
    public readonly PostProcessControll PostProcess;
    public readonly GameObject[] Cubes;
    public readonly Animator Door;
    public readonly Animator PadDoor;
    public readonly GameObject Stand;
    public readonly GameObject Exit;
    public readonly GameObject[] GreenLamps = new GameObject[3];
    public readonly GameObject[] RedLamps = new GameObject[3];
    public readonly Text TutorialText;
    public readonly StartGameScript StartButton;
    public readonly EndGameScript QuitButton;

    public GameScene()
    {
        Host.NewScene("Title");
        Box("Floor", new Vector3(0f, -0.5f, 0f), new Vector3(100f, 1f, 100f), false).AddComponent<FloorMove>();
        StartButton = new GameObject("StartButton").AddComponent<StartGameScript>();
        QuitButton = new GameObject("QuitButton").AddComponent<EndGameScript>();
        PostProcess = new GameObject("Post-process Volume").AddComponent<PostProcessControll>();

        // The player, with the camera at eye height and the lasers and hands on the camera.
        Player = new GameObject("Player");
        Player.transform.position = new Vector3(0f, 1f, 6f);
        Player.AddComponent<CharacterController>();
        PlayerControll playerControll = Player.AddComponent<PlayerControll>();
        GameObject eye = Child("Main Camera", Player, new Vector3(0f, 0.6f, 0f));
        Camera = eye.AddComponent<CameraControll>();
        GameObject leftPoint = Child("LeftLazerPoint", eye, new Vector3(-0.3f, -0.2f, 0.3f));
        GameObject rightPoint = Child("RightLazerPoint", eye, new Vector3(0.3f, -0.2f, 0.3f));
        LeftLaser = leftPoint.AddComponent<LineRenderer>();
        RightLaser = rightPoint.AddComponent<LineRenderer>();
        LazerLine lazerLine = leftPoint.AddComponent<LazerLine>();
        lazerLine.LeftLazerPoint = leftPoint;
        lazerLine.RightLazerPoint = rightPoint;
        lazerLine.LeftHand = Child("LeftHand", eye, new Vector3(-0.3f, -0.3f, 0.2f));
        lazerLine.LeftHand.AddComponent<Animator>();
        lazerLine.RightHand = Child("RightHand", eye, new Vector3(0.3f, -0.3f, 0.2f));
        lazerLine.RightHand.AddComponent<Animator>();

        // The UI, and the clear object that both picks start on.
        Image selectImg1 = new GameObject("SelectImg1").AddComponent<Image>();
        selectImg1.color = new Color32(0, 255, 200, 150);
        Image selectImg2 = new GameObject("SelectImg2").AddComponent<Image>();
        selectImg2.color = new Color32(0, 200, 255, 150);
        Text cantText = new GameObject("CantText").AddComponent<Text>();
        cantText.color = new Color32(255, 37, 37, 0);
        TutorialText = new GameObject("TutorialText").AddComponent<Text>();
        GameObject clearObject = new GameObject("Clear");
        clearObject.tag = "None";
        Camera.player = Player.transform;
        Camera.Player = Player;
        Camera.PlayerControll = playerControll;
        Camera.Reticle = new[] { new GameObject("Reticle1").AddComponent<Image>(), new GameObject("Reticle2").AddComponent<Image>() };
        Camera.SelectImg1 = selectImg1;
        Camera.SelectImg2 = selectImg2;
        Camera.CantText = cantText;
        Camera.ClearObject = clearObject;
        Camera.SelectLeftObject = clearObject;
        Camera.SelectRightObject = clearObject;
        playerControll.mainCamera = Camera;
        playerControll.tutorialText = TutorialText;

        // Each cube is tagged with its name less the number.
        string[] cubeNames = { "Red1", "Red2", "Blue1", "Blue2", "Green1" };
        Cubes = new GameObject[cubeNames.Length];
        for (int i = 0; i < Cubes.Length; i++)
        {
            string tag = cubeNames[i].Substring(0, cubeNames[i].Length - 1);
            Cubes[i] = Box(cubeNames[i], new Vector3(2f * i, 1.5f, 12f), new Vector3(1f, 1f, 1f), false, tag);
            Cubes[i].AddComponent<Rigidbody>();
            Cubes[i].AddComponent<ParticleSystem>();
        }

        for (int i = 0; i < 4; i++)
        {
            Box("TextCube" + i, new Vector3(0f, 1f, 3f - 3f * i), new Vector3(2f, 2f, 1f), true);
        }

        // Right of the start.
        Door = new GameObject("Door").AddComponent<Animator>();
        Wire(Zone("DoorTrigger", 4f).AddComponent<AutomaticDoor>(), "automaticDoorAnimator", Door);
        PadDoor = Pads("BoxManager", new Vector3(8f, 1f, 0f), 0, 2);
        Stand = new GameObject("Stand");
        Stand.SetActive(false);
        BoxScript1 standPad = Zone("StandPad", 16f).AddComponent<BoxScript1>();
        standPad.Stand = Stand;
        standPad.CubeType = 0;
        Zone("ResetZone", 20f).tag = "Reset";
        ResetPosition cubeReset = Zone("CubeReset", 24f).AddComponent<ResetPosition>();
        cubeReset.Cube = Cubes;
        cubeReset.CubePosition = new Vector3[Cubes.Length];
        cubeReset.CubeRotation = new Quaternion[Cubes.Length];

        // Left of the start.
        GameObject stageManager = new GameObject("StageManager");
        Exit = new GameObject("Exit");
        stageManager.AddComponent<StageManager>().Exsit = Exit;
        for (int i = 0; i < 3; i++)
        {
            CourseClear course = Zone("Course" + i, -4f - 4f * i).AddComponent<CourseClear>();
            course.gameManager = stageManager;
            course.CourceNumber = i;
            course.greenLamp = GreenLamps[i] = new GameObject("GreenLamp" + i);
            course.redLamp = RedLamps[i] = new GameObject("RedLamp" + i);
            GreenLamps[i].SetActive(false);
        }
        Zone("FallZone", -16f).AddComponent<PlayerPositionScript>().ResetPosition = new Vector3(0f, 1f, 6f);
        Zone("SceneMove", -20f).AddComponent<SceneMove>();
        Zone("Goal", -24f).AddComponent<GameClearScript>();
    }

    // A BoxManager whose pads, one for each cube type, stand four units apart from the given point;
    // returns its door's animator.
    public static Animator Pads(string name, Vector3 at, params int[] cubeTypes)
    {
        GameObject manager = new GameObject(name);
        BoxManager boxManager = manager.AddComponent<BoxManager>();
        boxManager.CubeCount = cubeTypes.Length;
        Animator door = new GameObject(name + "Door").AddComponent<Animator>();
        Wire(boxManager, "automaticDoorAnimator", door);
        for (int i = 0; i < cubeTypes.Length; i++)
        {
            BoxScript pad = Box(name + "Pad" + i, at + new Vector3(4f * i, 0f, 0f), ZoneSize, true).AddComponent<BoxScript>();
            pad.gameManager = manager;
            pad.CubeType = cubeTypes[i];
            pad.BoxCode = i;
        }
        return door;
    }

    public GameObject Cube(string name) => GameObject.Find(name);

    // The size of every trigger zone and pad.
    static readonly Vector3 ZoneSize = new Vector3(2f, 2f, 4f);

    static GameObject Zone(string name, float x) => Box(name, new Vector3(x, 1f, 0f), ZoneSize, true);

    static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger, string tag = "Untagged")
    {
        GameObject box = new GameObject(name);
        box.tag = tag;
        box.transform.position = position;
        BoxCollider collider = box.AddComponent<BoxCollider>();
        collider.size = size;
        collider.isTrigger = trigger;
        return box;
    }

    static GameObject Child(string name, GameObject parent, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    // Sets a serialized private field, as the editor does.
    static void Wire(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
