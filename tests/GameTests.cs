/*
 * Runs the game scripts on the imitation engine frame by frame and checks positions, volumes,
 * registries and materials. The constructor loads the Game scene, which destroys whatever an
 * earlier test left in the shared object list, then runs one empty frame and captures standard
 * error so that logged script errors can be asserted. Each test builds only the objects it needs
 * and checks results after a known count of 1/64 s frames. Tests run one at a time because the
 * engine's objects, clock and input are static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter errors = new StringWriter();

    public GameTests()
    {
        SceneManager.scenesInBuild = new[] { "Game", "Menu" };
        SceneManager.LoadScene(0);
        // Clears the keys held at the end of an earlier test, so a key held in a test's first
        // frame counts as newly pressed; Time.time is not reset, so tests measure durations.
        Engine.Frame(0);
        Console.SetError(errors);
    }

    // Frames of 1/64 s, so that times add up exactly.
    static void Frames(int count, params string[] held)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(1f / 64, held);
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent?.transform);
        return child;
    }

    static GameObject[] Sets(int count)
    {
        var manager = new GameObject("TVs");
        manager.AddComponent<TVManager>();
        var sets = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            sets[i] = Child(manager, "TV " + i);
            sets[i].transform.position = new Vector3(2 * i, 0, 0);
        }
        return sets;
    }

    [Fact]
    public void WheelArrowsDriveTheClampedMotionAmount()
    {
        var wheel = new GameObject("Wheel");
        var body = wheel.AddComponent<Rigidbody>();
        var controller = wheel.AddComponent<ExampleWheelController>();
        controller.acceleration = 64;
        controller.motionVectorRenderer = wheel.AddComponent<Renderer>();
        // A controller on a body with no renderer must run without logging anything, which the
        // empty error check at the end confirms.
        new GameObject("Bare wheel").AddComponent<Rigidbody>().gameObject.AddComponent<ExampleWheelController>();
        int motionAmount = Shader.PropertyToID("_MotionAmount");

        Frames(10, "UpArrow");
        Assert.Equal(100, body.maxAngularVelocity);
        Assert.Equal(0.1f, controller.motionVectorRenderer.material.GetFloat(motionAmount), 5);
        Frames(30, "UpArrow");
        // The motion amount stops at 0.25 while UpArrow stays held, and at -0.25 after a long hold
        // of DownArrow.
        Assert.Equal(0.25f, controller.motionVectorRenderer.material.GetFloat(motionAmount));
        Frames(80, "DownArrow");
        Assert.Equal(-0.25f, controller.motionVectorRenderer.material.GetFloat(motionAmount));
        Assert.Empty(errors.ToString());
    }

    [Fact]
    public void ButtonAReloadsTheActiveSceneAndButtonBOpensTheMenu()
    {
        var reset = new GameObject("Reset");
        reset.AddComponent<GameReset>();
        Frames(1, "A Button");
        // Reloading scene 0 destroys every object, including the reset object itself, so it turns
        // false while the scene stays Game.
        Assert.False(reset);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

        new GameObject("Reset").AddComponent<GameReset>();
        Frames(1, "B Button2");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void KeyAGlidesTheCameraToTheThirdSet()
    {
        Sets(3);
        var camera = new GameObject("Camera");
        camera.transform.position = new Vector3(4, 0, -1);
        camera.AddComponent<moveCamera>();
        Frames(1, "A");
        // 32 frames (0.5 s) after the A frame, the camera is halfway from (4, 0, -1) to (5.1, 0,
        // 0), which lies 1.1 past set 2 at x 4 and at z 0.
        Frames(32);
        Assert.Equal(new Vector3(4.55f, 0, -0.5f), camera.transform.position);
        // 65 frames in all pass one second, so the glide has ended at its target.
        Frames(33);
        Assert.Equal(new Vector3(5.1f, 0, 0), camera.transform.position);
    }

    [Fact]
    public void KeyAWithFewerThanThreeSetsLogsTheErrorAndLeavesTheCamera()
    {
        Sets(2);
        var camera = new GameObject("Camera");
        camera.AddComponent<moveCamera>();
        Frames(2, "A");
        // With only two sets, index 2 is out of range: both the message and the exception reach
        // standard error, and the camera never moves.
        Assert.Contains("There arent that many TV's. Check your MoveToTV calls.", errors.ToString());
        Assert.Contains("IndexOutOfRangeException", errors.ToString());
        Assert.Equal(new Vector3(), camera.transform.position);
    }

    [Fact]
    public void MoveToBouncesOntoTheWaypointInOneSecond()
    {
        var waypoint = new GameObject("Waypoint");
        waypoint.transform.position = new Vector3(0, 4, 0);
        var mover = new GameObject("Mover");
        mover.AddComponent<MoveTo>().waypoint = waypoint;
        // Both samples fall in easeOutBounce's second arc (t from about 0.36 to 0.73), which sinks
        // from 1 toward 0.75 at t ≈ 0.55, so the later y is lower.
        Frames(25);
        float before = mover.transform.position.y;
        Frames(8);
        Assert.True(mover.transform.position.y < before);
        Frames(32);
        // After 65 frames the one-second tween has ended on the waypoint and removed its
        // component.
        Assert.Equal(waypoint.transform.position, mover.transform.position);
        Assert.Null(mover.GetComponent<iTween>());
    }

    [Fact]
    public void PlayerGlidesToASetAndBackInASecondEach()
    {
        var set = new GameObject("TV");
        set.transform.position = new Vector3(4, 0, 0);
        var player = new GameObject("Player").AddComponent<Player>();
        player.yPositionOffset = 1;
        Frames(1);
        player.StartCoroutine(player.MoveToTV(0, new List<GameObject> { set }));
        Frames(32);
        // At the halfway point of the glide toward set + (0, offset 1, -0.5), which is (4, 1,
        // -0.5).
        Assert.Equal(new Vector3(2, 0.5f, -0.25f), player.transform.position);
        Frames(33);
        Assert.Equal(new Vector3(4, 1, -0.5f), player.transform.position);
        player.StartCoroutine(player.ReturnToStart());
        Frames(65);
        Assert.Equal(new Vector3(), player.transform.position);
    }

    [Fact]
    public void StaticVolumeFollowsTheDialsAndStopsWhenBothAreSolved()
    {
        var left = new GameObject("Left").AddComponent<DialControl>();
        var right = new GameObject("Right").AddComponent<DialControl>();
        left.opacity = 0.4f;
        right.opacity = 0.8f;
        var player = new GameObject("Player");
        var manager = player.AddComponent<PlayerManager>();
        manager.currentLeft = left.gameObject;
        manager.currentRight = right.gameObject;
        var sound = player.AddComponent<AudioSource>();
        var playerStatic = player.AddComponent<PlayerStatic>();
        Frames(1);
        playerStatic.GetDialsForStatic();
        Frames(1);
        Assert.Equal(0.6f, sound.volume, 5);
        left.opacity = 1;
        Frames(1);
        // One dial at 1 is not enough; the static stops only when CurrentTVSolvedStatus sees both
        // dials at exactly 1.
        Assert.True(sound.isPlaying);
        right.opacity = 1;
        Frames(1);
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void ManagerRegistersSetsTheirPropertiesAndActiveScreens()
    {
        var sets = Sets(3);
        var properties = sets[1].AddComponent<TVProperties>();
        Child(sets[1], "Left").AddComponent<DialControl>();
        Child(sets[1], "Right").AddComponent<DialControl>();
        var screen = Child(sets[0], "Screen");
        screen.tag = "TV Screen";
        var hidden = Child(sets[2], "Screen");
        hidden.tag = "TV Screen";
        hidden.SetActive(false);
        Frames(1);
        // Sets register in child order; TVStatus keeps null for sets without TVProperties, and
        // only the active tagged screen is listed, because the hidden one is inactive.
        Assert.Equal(sets, TVManager.TVList);
        Assert.Equal(new[] { null, properties, null }, TVManager.TVStatus);
        Assert.Equal(new[] { screen }, TVManager.TVScreens);
        TVManager.DisableAllTVScreens();
        Assert.False(screen.activeSelf);
    }

    [Fact]
    public void PropertiesTakeTheFirstTwoKnobsInHierarchyOrder()
    {
        var set = new GameObject("TV");
        var properties = set.AddComponent<TVProperties>();
        var left = Child(Child(set, "Panel"), "Left").AddComponent<DialControl>();
        var right = Child(set, "Right").AddComponent<DialControl>();
        Child(set, "Spare").AddComponent<DialControl>();
        Frames(1);
        // Knobs are taken depth first, so Left under Panel comes before the direct child Right,
        // and Spare is left over.
        Assert.Same(left, properties.leftKnob);
        Assert.Same(right, properties.rightKnob);
    }

    [Fact]
    public void SelectorChoosesOneOfTheSets()
    {
        Sets(3);
        var selector = new GameObject("Selector").AddComponent<TVSelector>();
        // -1 is outside the valid range, so a value from 0 to 2 shows that the first frame chose a
        // set.
        selector.currentTV = -1;
        Frames(1);
        Assert.InRange(selector.currentTV, 0, 2);
    }

    [Fact]
    public void ScreenPreparesOneOfItsClips()
    {
        var screen = new GameObject("Screen");
        var player = screen.AddComponent<VideoPlayer>();
        var clips = new List<VideoClip> { new VideoClip(), new VideoClip() };
        screen.AddComponent<VidSpawn>().videoList = clips;
        Frames(1);
        Assert.Contains(player.clip, clips);
        Assert.True(player.isPrepared);
    }

    [Fact]
    public void TitlePulsesOncePerSecondAndSettles()
    {
        var title = new GameObject("Title");
        title.AddComponent<pressStart>();
        Frames(9);
        Assert.NotEqual(new Vector3(1, 1, 1), title.transform.localScale);
        // Only one tween exists, because PunchScale skips a call while a punch is still running.
        Assert.Single(title.transform.GetComponentsInChildren<iTween>());
        Frames(56);
        Assert.Equal(new Vector3(1, 1, 1), title.transform.localScale);
        Assert.Null(title.GetComponent<iTween>());
    }

    [Fact]
    public void FactoryCachesMaterialsByShaderAndDisposesThem()
    {
        Shader.Load("Hidden/Post FX/Uber");
        Shader.Load("Blit");
        var factory = new MaterialFactory();
        var uber = factory.Get("Hidden/Post FX/Uber");
        // Material names are "PostFX - " plus the last segment of the shader path.
        Assert.Equal("PostFX - Uber", uber.name);
        Assert.Equal(HideFlags.DontSave, uber.hideFlags);
        Assert.Same(uber, factory.Get("Hidden/Post FX/Uber"));
        Assert.Equal("PostFX - Blit", factory.Get("Blit").name);

        var error = Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Fog"));
        Assert.Equal("Shader not found (Hidden/Post FX/Fog)", error.Message);
        Shader.Load("Hidden/Post FX/Fog");
        // A failed lookup is not remembered: loading the shader afterwards makes Get succeed.
        Assert.NotNull(factory.Get("Hidden/Post FX/Fog"));

        factory.Dispose();
        Assert.False(uber);
        // Dispose destroys the cached materials and clears the cache, so the next Get builds a new
        // material.
        Assert.NotSame(uber, factory.Get("Hidden/Post FX/Uber"));
    }
}
