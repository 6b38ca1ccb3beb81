/*
 * Tests moving doors, a wall collider remover and several spike variants by placing a player in a
 * trigger and stepping the engine host. Make builds objects, Add attaches a component with named
 * field values, and each test then checks positions, active flags, names and collider state.
 * AssertSpike gives one spike five entries in turn and checks each result against an expected spot
 * moved toward the waypoint at the origin.
 */
using UnityEngine;
using Xunit;

// Moving doors and spike traps.
public class TrapTests : EngineTest
{
    [Fact]
    public void MovingDoorMovesAfterItsDelayAndActivatesGeci()
    {
        var waypoint = Make("Waypoint", 0f, -1.9f);
        var geci = Make("Geci");
        geci.SetActive(false);
        var door = Make("Door", 50f, 50f);
        Add<MovingDoorScript>(door, ("waypointspike", waypoint), ("geci", geci));
        Enter(door, Player());
        // The first 0.0625 step leaves the door in place with geci inactive; only the second step
        // moves it and activates geci, so the delay ends between them.
        Host.Step(0.0625f);
        Assert.Equal(new Vector3(50f, 50f, 0f), door.transform.position);
        Assert.False(geci.activeInHierarchy);
        Host.Step(0.0625f);
        Assert.Equal(new Vector3(-7.125f, -1.9f, 0f), door.transform.position);
        Assert.True(geci.activeInHierarchy);
    }

    // The door with szint 8 renames itself "cucc" on its second entry, which frees the wall's edge
    // collider and arms spikesAjto; the door with szint 7 takes another spot and keeps its name.
    [Fact]
    public void SecondDoorMovesByLevelAndItsRenameFreesTheWallAndTheSpike()
    {
        var waypoint = Make("Waypoint", 0f, -1.9f);
        var door7 = Make("Door7", 50f, 50f);
        Add<Moving_Door_Script_2>(door7, ("waypointspike", waypoint), ("szint", 7));
        var door8 = Make("Door8", 50f, 50f);
        Add<Moving_Door_Script_2>(door8, ("waypointspike", waypoint), ("szint", 8));
        var wall = Make("Wall");
        var edge = wall.AddComponent<EdgeCollider2D>();
        Add<ColiderRemove>(wall, ("door", door8));
        var spike = Make("Spike", 50f, 50f);
        var spikeCollider = spike.AddComponent<BoxCollider2D>();
        spikeCollider.isTrigger = true;
        Add<spikesAjto>(spike, ("waypointspike", waypoint), ("door", door8));

        Enter(door7, Player());
        Enter(door8, Player());
        Enter(spike, Player());
        // Door7 and door8 take the same spot on the first entry, and the wall's edge stays enabled
        // while the spike stays put.
        Frames(2);
        Assert.Equal(new Vector3(-5.25f, -1.9f, 0f), door7.transform.position);
        Assert.Equal(new Vector3(-5.25f, -1.9f, 0f), door8.transform.position);
        Assert.True(edge.enabled);
        Assert.Equal(new Vector3(50f, 50f, 0f), spike.transform.position);

        Enter(door7, Player());
        Enter(door8, Player());
        Frames(2);
        Assert.Equal(new Vector3(16.25f, -1.9f, 0f), door7.transform.position);
        Assert.Equal("Door7", door7.name);
        Assert.Equal("cucc", door8.name);
        // After the rename, door8 is expected 3.75 units from (37.5, -12.6) toward the waypoint.
        Assert.Equal(At(Vector2.MoveTowards(new Vector2(37.5f, -12.6f), new Vector2(0f, -1.9f), 3.75f)), door8.transform.position);
        Assert.False(edge.enabled);

        Enter(door7, Player());
        Enter(spike, Player());
        Frames(2);
        Assert.Equal(new Vector3(16.25f, -1.9f, 0f), door7.transform.position);
        // On its second entry the spike is expected 0.25 units from (100, -3) toward the waypoint,
        // and it becomes solid.
        Assert.Equal(At(Vector2.MoveTowards(new Vector2(100f, -3f), new Vector2(0f, -1.9f), 0.25f)), spike.transform.position);
        Assert.False(spikeCollider.isTrigger);
    }

    // Entry 0 below stands for every entry.
    [Fact]
    public void SpikesMoveOnTheEntriesTheyCountAndTurnSolid()
    {
        // Only spikemovement uses a step of 30 and stays a trigger.
        AssertSpike<spikemovement>(30f, false, (0, 14.5f, -2.96f));
        AssertSpike<spikes2>(2f, true, (0, 10f, -3f));
        AssertSpike<spikes3>(2f, true, (2, -5f, -3f));
        AssertSpike<spikes4>(2f, true, (3, -4f, -3f), (4, -7f, -3f));
        AssertSpike<spikes5>(2f, true, (0, 27.5f, -13.5f));
        AssertSpike<upperSpike>(2f, true, (1, 29.5f, -12.5f), (3, 100f, -100f));
    }

    private static void AssertSpike<T>(float step, bool turnsSolid, params (int entry, float x, float y)[] moves) where T : Component, new()
    {
        // The helper runs six times in a row, so the host is reset first.
        Host.Reset();
        var waypoint = Make("Waypoint");
        var spike = Make("Spike");
        var collider = spike.AddComponent<BoxCollider2D>();
        Add<T>(spike, ("waypointspike", waypoint));
        for (int entry = 1; entry <= 5; entry++)
        {
            // Position and trigger are reset before each entry so each result is judged alone,
            // while the component keeps its own count of entries.
            spike.transform.position = new Vector3(50f, 50f, 0f);
            collider.isTrigger = true;
            Enter(spike, Player());
            Frames(2);
            // FindIndex gives -1 when no move matches; the spike must then stay at (50, 50) as a
            // trigger.
            int move = System.Array.FindIndex(moves, m => m.entry == 0 || m.entry == entry);
            // For example, spikes3 on entry 2 starts at (-5, -3) and moves 0.125 × 2 = 0.25 units
            // toward the origin.
            var expected = move < 0 ? new Vector2(50f, 50f) : Vector2.MoveTowards(new Vector2(moves[move].x, moves[move].y), Vector2.zero, 0.125f * step);
            Assert.Equal(At(expected), spike.transform.position);
            Assert.Equal(turnsSolid && move >= 0, !collider.isTrigger);
        }
    }
}
