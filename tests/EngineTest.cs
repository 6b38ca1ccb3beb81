using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh scene and does the engine's part: it builds objects, sets serialized
// fields, holds keys, steps frames and sends contacts and clicks by name.
public abstract class EngineTest
{
    protected EngineTest()
    {
        Host.Reset();
    }

    protected static int ActiveScene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;

    protected static GameObject Make(string name, float x = 0f, float y = 0f, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0f);
        return gameObject;
    }

    protected static T Add<T>(GameObject gameObject, params (string field, object value)[] fields) where T : Component, new()
    {
        var component = gameObject.AddComponent<T>();
        foreach (var (field, value) in fields)
        {
            Host.Set(component, field, value);
        }
        return component;
    }

    protected static Collider2D Player() => Make("Player", tag: "Player").AddComponent<BoxCollider2D>();

    protected static Collider2D Untagged() => Make("Rock").AddComponent<BoxCollider2D>();

    protected static void Enter(GameObject trigger, Collider2D collider) => trigger.SendMessage("OnTriggerEnter2D", collider);

    protected static void Frames(int count, float deltaTime = 0.125f)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Step(deltaTime);
        }
    }

    // Down for one frame, as a key press or a click.
    protected static void Press(KeyCode key)
    {
        Host.Hold(key);
        Host.Step(0.125f);
        Host.Release(key);
    }

    protected static Vector3 At(Vector2 position) => position;
}
