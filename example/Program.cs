// The project's start: does the engine's part through the stand-in's Host. It builds the menu,
// clicks Start, builds a small level from the game's scripts and plays a fixed input, printing each
// step. The stand-in simulates no physics, so this host moves the player along x by its velocity and
// lands it after a jump.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// Wires up one level by hand as a scene file would, then drives it frame by frame and prints the
// state after each step. Objects are built in order, and Host.Set fills each script's serialized
// fields. Step runs the scripts through Host.Step and then advances x itself, and Click holds a
// key for exactly one of those steps. The input script only works in this order: the dialogue is
// clicked shut, which frees the player's body, before D is held, and the finish is entered twice
// before its load to build index 2.
const float frame = 0.125f;
var menu = new GameObject("Menu");
menu.AddComponent<StratButton>();
menu.AddComponent<ExitButton>();
Console.WriteLine("menu: click Start");
menu.SendMessage("StartGame");
Console.WriteLine("active scene: " + SceneManager.GetActiveScene().buildIndex);

var ground = new GameObject("Ground") { layer = 6 };
ground.transform.position = new Vector3(0f, -1f, 0f);
ground.AddComponent<BoxCollider2D>().size = new Vector2(100f, 1f);

var player = new GameObject("Player") { tag = "Player" };
var body = player.AddComponent<Rigidbody2D>();
var collider = player.AddComponent<BoxCollider2D>();
var animator = player.AddComponent<Animator>();
player.AddComponent<SpriteRenderer>();
var movement = player.AddComponent<playerMovement1>();
// Field names must match the scripts' own spellings exactly: Host.Set finds them by reflection,
// and an unknown name gives a null FieldInfo and a NullReferenceException.
Host.Set(movement, "rigidBody", body);
Host.Set(movement, "jumpStrenght", 8f);
Host.Set(movement, "stepSound", player.AddComponent<AudioSource>());
Host.Set(movement, "jumpableGround", (LayerMask)(1 << 6));
Host.Set(player.AddComponent<playerDeath1>(), "deathSound", player.AddComponent<AudioSource>());

var camera = new GameObject("Camera");
camera.transform.position = new Vector3(0f, 0f, -10f);
Host.Set(camera.AddComponent<cameramovent1>(), "player", player.transform);

var music = new GameObject("Music");
var musicSource = music.AddComponent<AudioSource>();
var zene = music.AddComponent<ZenePalya3>();
Host.Set(zene, "musicSource", musicSource);
Host.Set(zene, "background", new AudioClip());

var dialogue = new GameObject("Dialogue");
var text = dialogue.AddComponent<TextMeshProUGUI>();
var intro = dialogue.AddComponent<DialogeScript>();
Host.Set(intro, "textComponent", text);
Host.Set(intro, "lines", new[] { "Hello!", "Run right." });
// A text speed equal to the frame length types one character per Step.
Host.Set(intro, "textSpeed", frame);
Host.Set(intro, "rb", body);

var finish = new GameObject("Finish");
var levelFinish = finish.AddComponent<LevelFinish>();
Host.Set(levelFinish, "rb", body);
Host.Set(levelFinish, "sceneNum", 2);

void Step(string what)
{
    Host.Step(frame);
    var position = player.transform.position;
    // Only x is integrated, so a jump changes velocity but never height; after the jump, the
    // vertical velocity is cleared to stand for landing.
    player.transform.position = new Vector3(position.x + body.velocity.x * frame, position.y, position.z);
    Console.WriteLine($"{what,-16} velocity {body.velocity} {body.bodyType,-7} state {animator.GetInteger("movementState")}"
        + $"  camera {camera.transform.position}  music {musicSource.isPlaying}  text \"{text.text}\"  scene {SceneManager.GetActiveScene().buildIndex}");
}

// Input.down is cleared at the end of each Host.Step, so the key counts as pressed for exactly
// this one frame.
void Click(KeyCode key, string what)
{
    Host.Hold(key);
    Step(what);
    Host.Release(key);
}

Step("start");
Step("typing");
Click(KeyCode.Mouse0, "click: whole");
Click(KeyCode.Mouse0, "click: next");
Click(KeyCode.Mouse0, "click: whole");
Click(KeyCode.Mouse0, "click: close");
Host.Hold(KeyCode.D);
for (int i = 0; i < 3; i++)
{
    Step("run right");
}
Click(KeyCode.Space, "jump");
body.velocity = new Vector2(body.velocity.x, 0f);
Step("landed");
Host.Release(KeyCode.D);
Step("stop");
finish.SendMessage("OnTriggerEnter2D", collider);
Step("enter finish");
// The first entry above was only counted; this one freezes the body, and the load comes two frames
// later, so the loop below runs two steps.
finish.SendMessage("OnTriggerEnter2D", collider);
while (SceneManager.GetActiveScene().buildIndex != 2)
{
    Step("second entry");
}
Console.WriteLine("level finished: scene " + SceneManager.GetActiveScene().buildIndex + ", music kept: " + (music != null));
