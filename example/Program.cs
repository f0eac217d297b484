// Example host: does the engine's part. Builds the game scene in code, reads the keys and buttons held in each
// frame from standard input (one line a frame, comma-separated names) and prints each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

class Program
{
    static GameObject camera, wheel, title, mover;
    static TVSelector selector;
    static bool loaded;

    static void Main()
    {
        // Index 0 is Game and index 1 is Menu; the handler below builds content only for index 0,
        // so loading Menu leaves an empty scene.
        SceneManager.scenesInBuild = new[] { "Game", "Menu" };
        SceneManager.sceneLoaded += scene =>
        {
            // Set here and cleared by the loop after the next frame, so the chosen-set line prints
            // once per Game load.
            loaded = scene.buildIndex == 0;
            if (loaded)
                BuildGame();
        };
        SceneManager.LoadScene(0);
        int motionAmount = Shader.PropertyToID("_MotionAmount");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Captured before the frame because Engine.Frame runs the new objects' Awake and
            // Start, so the report shows the state they leave; a reload during this frame sets
            // loaded again for the next one.
            bool report = loaded;
            loaded = false;
            // An empty line holds nothing; names are trimmed and empty entries dropped, so "A,
            // UpArrow" holds A and UpArrow.
            Engine.Frame(1f / 60, line.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
            if (report)
                Console.WriteLine($"set {selector.currentTV} chosen; clips: " + string.Join(", ", TVManager.TVScreens.Select(s => s.GetComponent<VideoPlayer>().clip.name)));
            var scene = SceneManager.GetActiveScene();
            // Outside Game the scene's objects are gone, so only the time and scene name print.
            Console.WriteLine($"{Time.time:F3} {scene.name}" + (scene.buildIndex != 0 ? "" :
                $" camera {camera.transform.position} motion {wheel.GetComponent<Renderer>().material.GetFloat(motionAmount):F3}" +
                $" title {title.transform.localScale} mover {mover.transform.position}"));
        }
    }

    static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        made.transform.SetParent(parent?.transform);
        return made;
    }

    static void BuildGame()
    {
        var manager = Make("TVs", 0, 0, 0);
        manager.AddComponent<TVManager>();
        var knobs = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            // Sets sit at x = -2, 0 and 2; each set's knobs and screen share its x.
            float x = 2 * i - 2;
            var set = Make("TV " + i, x, 0, 0, manager);
            set.AddComponent<TVProperties>();
            for (int k = 0; k < 2; k++)
            {
                // Each set gets two knobs, so knobs[0] and knobs[1] below are the pair of set 0.
                knobs.Add(Make("Knob " + k, x, 0, 0, set));
                knobs.Last().AddComponent<DialControl>();
            }
            var screen = Make("Screen " + i, x, 0, 0, set);
            screen.tag = "TV Screen";
            screen.AddComponent<VideoPlayer>();
            screen.AddComponent<VidSpawn>().videoList = new List<VideoClip> { new VideoClip { name = "static" }, new VideoClip { name = "news" } };
        }
        selector = Make("Selector", 0, 0, 0).AddComponent<TVSelector>();
        // Starts at x 2, level with set 2.
        camera = Make("Camera", 2, 0, -1);
        camera.AddComponent<moveCamera>();
        var player = Make("Player", 0, 0, -2);
        player.AddComponent<Player>();
        var playerManager = player.AddComponent<PlayerManager>();
        playerManager.currentLeft = knobs[0];
        playerManager.currentRight = knobs[1];
        player.AddComponent<PlayerStatic>();
        player.AddComponent<AudioSource>();
        wheel = Make("Wheel", 0, -2, 0);
        wheel.AddComponent<Rigidbody>();
        var wheelController = wheel.AddComponent<ExampleWheelController>();
        wheelController.acceleration = 50;
        // This Renderer's material carries the motion value that the loop prints each frame.
        wheelController.motionVectorRenderer = wheel.AddComponent<Renderer>();
        Make("Reset", 0, 0, 0).AddComponent<GameReset>();
        title = Make("Title", 0, 3, 0);
        title.AddComponent<pressStart>();
        mover = Make("Mover", -2, 2, 0);
        // The mover starts at x -2 and the waypoint sits at x 2, both at height 2.
        mover.AddComponent<MoveTo>().waypoint = Make("Waypoint", 2, 2, 0);
        var victory = Make("Victory", 0, 0, 0);
        victory.AddComponent<AudioSource>();
        victory.AddComponent<VictorySequence>();
    }
}
