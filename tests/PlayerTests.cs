/*
 * Checks two platformer scripts, the top-down script and two death scripts against shared
 * expectations, with one generic helper per kind. Each helper builds a player, fills its fields
 * through Add or Host.Set, then holds keys, steps frames or sends collisions, and reads back
 * velocity, sprite flip, animator values, sounds and the active scene. The platformer helper takes
 * the animator parameter name and an optional step sound, so one sequence covers a script with a
 * sound and a script without one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Platformer and top-down movement, death and restart.
public class PlayerTests : EngineTest
{
    [Fact]
    public void PlatformerWithStepSoundRunsJumpsFromTheGroundAndAnimates()
    {
        AssertPlatformer<playerMovement1>("movementState", Make("Steps").AddComponent<AudioSource>());
    }

    [Fact]
    public void PlatformerRunsJumpsFromTheGroundAndAnimates()
    {
        AssertPlatformer<playerMovement>("movedirection", null);
    }

    // Ground of the jumpable layer 6 lies under x = 0; the player first falls beside it, then stands on it.
    private static void AssertPlatformer<T>(string parameter, AudioSource stepSound) where T : Component, new()
    {
        var ground = Make("Ground", 0f, -1f);
        ground.layer = 6;
        ground.AddComponent<BoxCollider2D>().size = new Vector2(10f, 1f);
        var player = Make("Player", 0f, 3f, "Player");
        var body = player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        var animator = player.AddComponent<Animator>();
        var sprite = player.AddComponent<SpriteRenderer>();
        var script = Add<T>(player, ("rigidBody", body), ("jumpStrenght", 5f), ("jumpableGround", (LayerMask)(1 << 6)));
        if (stepSound != null)
        {
            Host.Set(script, "stepSound", stepSound);
        }

        // At y 3 the player is above the ground, whose box spans y -1.5 to -0.5, so the ground
        // check finds nothing.
        body.velocity = new Vector2(0f, -2f);
        Host.Hold(KeyCode.D);
        Press(KeyCode.Space);
        // Holding D gives a run speed of 7 on x, while y stays -2 because the jump is refused in
        // the air.
        Assert.Equal(new Vector2(7f, -2f), body.velocity);
        Assert.True(sprite.flipX);
        Assert.Equal(3, animator.GetInteger(parameter));
        // With no step sound, ?? false makes this pass, and ?? true below does the same; with a
        // sound, it must be silent in the air and playing on the ground.
        Assert.False(stepSound?.isPlaying ?? false);

        // At the origin, the player's 1 by 1 box has its bottom at y -0.5, exactly on the ground's
        // top, so the ground cast now hits.
        player.transform.position = new Vector3(0f, 0f, 0f);
        body.velocity = Vector2.zero;
        Host.Release(KeyCode.D);
        Host.Hold(KeyCode.LeftArrow);
        Host.Step(0.125f);
        Assert.Equal(new Vector2(-7f, 0f), body.velocity);
        Assert.False(sprite.flipX);
        Assert.Equal(1, animator.GetInteger(parameter));
        Assert.True(stepSound?.isPlaying ?? true);

        Host.Release(KeyCode.LeftArrow);
        // On the ground, Space sets the y velocity to jumpStrenght, 5, and with no horizontal key
        // held, x is 0.
        Press(KeyCode.Space);
        Assert.Equal(new Vector2(0f, 5f), body.velocity);
        Assert.Equal(2, animator.GetInteger(parameter));
        body.velocity = Vector2.zero;
        Host.Step(0.125f);
        Assert.Equal(0, animator.GetInteger(parameter));
    }

    [Fact]
    public void TopDownMovementFollowsWasdWithPriorityAndNormalisedDiagonals()
    {
        var player = Make("Player");
        var body = player.AddComponent<Rigidbody2D>();
        var animator = player.AddComponent<Animator>();
        var sprite = player.AddComponent<SpriteRenderer>();
        var stepSound = player.AddComponent<AudioSource>();
        Add<player_movement>(player, ("speed", 4f), ("stepSound", stepSound));
        Host.Step(0.125f);
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.Equal(0, animator.GetInteger("Direction"));
        Assert.False(stepSound.isPlaying);

        Host.Hold(KeyCode.W);
        Host.Hold(KeyCode.D);
        Host.Step(0.125f);
        // W and D give (1, 1), which normalises to about (0.707, 0.707); times speed 4, that is
        // 2.828 to three places.
        Assert.Equal(2.828, body.velocity.x, 3);
        Assert.Equal(2.828, body.velocity.y, 3);
        Assert.True(sprite.flipX);
        Assert.Equal(1, animator.GetInteger("Direction"));
        Assert.True(stepSound.isPlaying);

        // With A, D and S held, left must win over right and down over nothing, giving (-2.828,
        // -2.828).
        Host.Hold(KeyCode.A);
        Host.Hold(KeyCode.S);
        Host.Release(KeyCode.W);
        Host.Step(0.125f);
        // The strings are compared because ToString rounds both vectors to two decimals, which
        // hides float noise.
        Assert.Equal(new Vector2(-2.828f, -2.828f).ToString(), body.velocity.ToString());
        Assert.False(sprite.flipX);
        Host.Hold(KeyCode.W);
        Host.Release(KeyCode.A);
        Host.Release(KeyCode.S);
        Host.Step(0.125f);
        Assert.Equal(new Vector2(2.828f, 2.828f).ToString(), body.velocity.ToString());
    }

    [Fact]
    public void TrapKillsDoorOnlyLogsAndTheAnimationEventRestarts()
    {
        AssertDeath<playerdeath>("death", "RestartLevel", false);
        AssertDeath<playerDeath1>("death1", "Restart", true);
    }

    private static void AssertDeath<T>(string trigger, string restart, bool withSound) where T : Component, new()
    {
        // Build index 4 is loaded first, so the test can check that the restart reloads the same
        // scene.
        SceneManager.LoadScene(4);
        var player = Make("Player", tag: "Player");
        var body = player.AddComponent<Rigidbody2D>();
        var animator = player.AddComponent<Animator>();
        var deathSound = player.AddComponent<AudioSource>();
        var script = player.AddComponent<T>();
        if (withSound)
        {
            Host.Set(script, "deathSound", deathSound);
        }
        // One step runs Start before any contact arrives.
        Host.Step(0.125f);
        player.SendMessage("OnCollisionEnter2D", new Collision2D(Make("Door", tag: "Door")));
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        Assert.False(animator.GetBool(trigger));
        player.SendMessage("OnCollisionEnter2D", new Collision2D(Make("Spikes", tag: "Trap")));
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Assert.True(animator.GetBool(trigger));
        Assert.Equal(withSound, deathSound.isPlaying);
        player.SendMessage(restart);
        Assert.True(player == null);
        Assert.Equal(4, ActiveScene);
    }
}
