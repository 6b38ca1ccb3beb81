/*
 * Drives the intro dialogue and an NPC dialogue through frames, clicks, E presses and trigger
 * contacts, then checks the typed text, which panels are active and whether the player's body is
 * frozen. With a text speed of 0.125 s and 0.125 s frames, each step types one character, which is
 * how the expected partial strings are reached. Npc builds the NPC setup with its panel and
 * continue button hidden.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The intro and NPC dialogues.
public class DialogueTests : EngineTest
{
    [Fact]
    public void IntroDialogueTypesClicksThroughAndFreesThePlayer()
    {
        var body = Make("Player").AddComponent<Rigidbody2D>();
        var panel = Make("Dialogue");
        var text = panel.AddComponent<TextMeshProUGUI>();
        Add<DialogeScript>(panel, ("textComponent", text), ("lines", new[] { "Hi", "Yo" }), ("textSpeed", 0.125f), ("rb", body));
        Host.Step(0.125f);
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Assert.Equal("H", text.text);
        Host.Step(0.125f);
        Assert.Equal("Hi", text.text);
        // A click on a finished line starts the next one, and a click while a line is typing fills
        // in the whole line.
        Press(KeyCode.Mouse0);
        Assert.Equal("Y", text.text);
        Press(KeyCode.Mouse0);
        Assert.Equal("Yo", text.text);
        // Idle frames change nothing once the last line is complete; only the third click closes
        // the panel and frees the body.
        Frames(3);
        Assert.Equal("Yo", text.text);
        Assert.True(panel.activeInHierarchy);
        Press(KeyCode.Mouse0);
        Assert.False(panel.activeInHierarchy);
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
    }

    private static (GameObject npc, GameObject panel, TextMeshProUGUI text, GameObject wall, GameObject next) Npc()
    {
        var npc = Make("NPC");
        var panel = Make("Panel");
        panel.SetActive(false);
        var text = panel.AddComponent<TextMeshProUGUI>();
        var wall = Make("Wall");
        var next = Make("Continue");
        next.SetActive(false);
        Add<NPCScript>(npc, ("dialogePanel", panel), ("textBox", text), ("dialoge1", new[] { "Ab", "Cd" }), ("fal", wall), ("contButton", next), ("wordSpeed", 0.125f));
        return (npc, panel, text, wall, next);
    }

    [Fact]
    public void NpcDialogueOpensNearTheNpcContinuesClosesAndOpensAgain()
    {
        var (npc, panel, text, wall, next) = Npc();
        // E before any contact, and after an untagged collider enters, must leave the panel
        // closed.
        Press(KeyCode.E);
        Enter(npc, Untagged());
        Press(KeyCode.E);
        Assert.False(panel.activeInHierarchy);

        var player = Player();
        Enter(npc, player);
        Press(KeyCode.E);
        Assert.True(panel.activeInHierarchy);
        Assert.False(wall.activeInHierarchy);
        Assert.Equal("A", text.text);
        Assert.False(next.activeInHierarchy);
        Frames(2);
        Assert.Equal("Ab", text.text);
        Assert.True(next.activeInHierarchy);

        // NextLine is the method the continue button's click calls by name; it hides the button
        // and starts typing the next line.
        npc.SendMessage("NextLine");
        Assert.False(next.activeInHierarchy);
        Assert.Equal("C", text.text);
        Frames(2);
        Assert.True(next.activeInHierarchy);
        npc.SendMessage("NextLine");
        Assert.False(panel.activeInHierarchy);
        Assert.Equal("", text.text);

        Press(KeyCode.E);
        Assert.Equal("A", text.text);
        Frames(2);
        // E after a full line closes the panel, and the next E opens it again from the first line.
        Press(KeyCode.E);
        Assert.False(panel.activeInHierarchy);
        Press(KeyCode.E);
        Assert.True(panel.activeInHierarchy);
        npc.SendMessage("NextLine");
        Frames(2);

        // Leaving the trigger closes and clears the dialogue, and E no longer opens it until the
        // player enters again.
        npc.SendMessage("OnTriggerExit2D", player);
        Assert.False(panel.activeInHierarchy);
        Assert.Equal("", text.text);
        Press(KeyCode.E);
        Assert.False(panel.activeInHierarchy);
        Enter(npc, player);
        Press(KeyCode.E);
        Assert.Equal("A", text.text);
    }

    [Fact]
    public void ClosingTheNpcDialogueInBuildIndexThreeLoads17()
    {
        // Loading index 3 first is what makes closing the dialogue change the scene.
        SceneManager.LoadScene(3);
        var (npc, _, _, _, _) = Npc();
        Enter(npc, Player());
        Press(KeyCode.E);
        Frames(2);
        Assert.Equal(3, ActiveScene);
        Press(KeyCode.E);
        Assert.Equal(17, ActiveScene);
    }
}
