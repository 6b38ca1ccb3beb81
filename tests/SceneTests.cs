/*
 * Tests the menu, the scene exits, the level finishes, the cameras, the music and the falling
 * ground through their visible effects, mostly the active build index and positions. Several tests
 * run one generic helper for more than one script, so each helper calls Host.Reset itself, since
 * the constructor resets only once per test. Times are built from 0.125 s steps, which add up
 * exactly in binary floating point, so a delay is met on a known frame.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Menu, scene exits, camera, music and falling ground.
public class SceneTests : EngineTest
{
    [Fact]
    public void MenuStartsTheGameAndQuits()
    {
        var menu = Make("Menu");
        menu.AddComponent<StratButton>();
        menu.AddComponent<ExitButton>();
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        menu.SendMessage("QuitGame");
        Application.quitting -= onQuit;
        Assert.True(quit);
        menu.SendMessage("StartGame");
        Assert.Equal(1, ActiveScene);
    }

    [Fact]
    public void ExitsLoadTheirSceneAfterTheirDelay()
    {
        AssertLoadsAfter<Bushscript>(1f, 5);
        AssertLoadsAfter<GraveScript>(1f, 5);
        AssertLoadsAfter<oltalchangescene>(2f, 4);
    }

    private static void AssertLoadsAfter<T>(float delay, int buildIndex) where T : Component, new()
    {
        Host.Reset();
        var exit = Make("Exit");
        exit.AddComponent<T>();
        Enter(exit, Untagged());
        // 24 frames are 3 s, more than any delay tested, so an untagged entry must never trigger a
        // load.
        Frames(24);
        Assert.Equal(0, ActiveScene);
        Enter(exit, Player());
        // With a delay of 1, time goes from 3 to 3.875, short of the load due at 4; the next 0.125
        // reaches 4 exactly, and the scene changes.
        Host.Step(delay - 0.125f);
        Assert.Equal(0, ActiveScene);
        Host.Step(0.125f);
        Assert.Equal(buildIndex, ActiveScene);
    }

    [Fact]
    public void EndScriptLoadsItsSceneAtOnce()
    {
        var exit = Make("Exit");
        Add<endScript>(exit, ("sceneNumber", 7));
        Enter(exit, Player());
        Assert.Equal(7, ActiveScene);
    }

    [Fact]
    public void LevelFinishFreezesAndLoadsFromItsCountedEntry()
    {
        AssertFinish<LevelFinish>(2);
        AssertFinish<LevelFinish2>(5);
    }

    private static void AssertFinish<T>(int entries) where T : Component, new()
    {
        Host.Reset();
        var body = Make("Player").AddComponent<Rigidbody2D>();
        var finish = Make("Finish");
        Add<T>(finish, ("rb", body), ("sceneNum", 2));
        // Each earlier entry uses a fresh player collider and four idle frames, and none of them
        // freezes the body or loads a scene.
        for (int i = 1; i < entries; i++)
        {
            Enter(finish, Player());
            Frames(4);
        }
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        Assert.Equal(0, ActiveScene);
        Enter(finish, Player());
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        // The counted entry freezes the body at once, but the load takes two frames: nothing
        // happens after the first, and build index 2 is active after the second.
        Host.Step(0.125f);
        Assert.Equal(0, ActiveScene);
        Host.Step(0.125f);
        Assert.Equal(2, ActiveScene);
    }

    [Fact]
    public void CamerasFollowThePlayer()
    {
        AssertFollows<cameramovent1>();
        AssertFollows<camerafollowl3>();
    }

    private static void AssertFollows<T>() where T : Component, new()
    {
        Host.Reset();
        var player = Make("Player", 3f, 4f);
        var camera = Make("Camera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        Add<T>(camera, ("player", player.transform));
        Host.Step(0.125f);
        // The camera takes the player's x, sits one unit above its y and keeps its own z.
        Assert.Equal(new Vector3(3f, 5f, -10f), camera.transform.position);
        player.transform.position = new Vector3(-2f, 0f, 0f);
        Host.Step(0.125f);
        Assert.Equal(new Vector3(-2f, 1f, -10f), camera.transform.position);
    }

    [Fact]
    public void MusicPlaysAcrossLoadsUntilBuildIndexThree()
    {
        var clip = new AudioClip();
        var music = Make("Music");
        var source = music.AddComponent<AudioSource>();
        Add<ZenePalya3>(music, ("musicSource", source), ("background", clip));
        Host.Step(0.125f);
        Assert.Same(clip, source.clip);
        Assert.True(source.isPlaying);
        SceneManager.LoadScene(2);
        Host.Step(0.125f);
        Assert.True(music != null);
        SceneManager.LoadScene(3);
        // A second music object made after the load is destroyed as soon as the script is added,
        // and the original stays.
        var copy = Make("Music");
        copy.AddComponent<ZenePalya3>();
        Assert.True(copy == null);
        Assert.True(music != null);
        // The original survives the load itself but is gone after one frame in build index 3.
        Host.Step(0.125f);
        Assert.True(music == null);
    }

    [Fact]
    public void FallingGroundSlidesToItsWaypointAfterAnEntry()
    {
        var waypoint = Make("Waypoint", 0f, -10f);
        var ground = Make("Ground");
        Add<Falling_Ground>(ground, ("waypoint", waypoint), ("speed", 4f));
        Enter(ground, Untagged());
        Host.Step(0.125f);
        Assert.Equal(new Vector3(0f, 0f, 0f), ground.transform.position);
        Enter(ground, Player());
        Host.Step(0.125f);
        // After a player entry, the test expects 2.5 units per frame, so the next frames reach -5,
        // -7.5 and -10, where the ground then stays.
        Assert.Equal(new Vector3(0f, -2.5f, 0f), ground.transform.position);
        Frames(4);
        Assert.Equal(new Vector3(0f, -10f, 0f), ground.transform.position);
    }
}
