using System;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;

// plays Level1 as a player would: the host gives the input and steps the engine's frames
SceneManager.sceneLoaded += scene =>
{
    Console.WriteLine($"loaded {scene.name}");
    Scenes.Build(scene);
};
SceneManager.LoadScene("Title");
// The first frame loads the title, and its script starts before Return is pressed.
Engine.Frame();
// Keys are cleared at the end of every frame, so a press is seen only by the next frame.
Input.PressKey(KeyCode.Return);
Frames(2);

GameObject player = GameObject.Find("player"), robber = GameObject.Find("robber");
Rigidbody2D body = player.GetComponent<Rigidbody2D>();
Input.SetAxis("Horizontal", 1);
Frames(12);
Console.WriteLine($"ran right: velocity {body.velocity}");
Input.PressKey(KeyCode.Space);
Frames(1);
Console.WriteLine($"jumped: velocity {body.velocity}");

// in the air, holding the mouse slows time; the release dashes toward the pointer
Input.SetAxis("Horizontal", 0);
// At a height of 3 the player is off the ground; on the ground a held mouse does nothing.
player.transform.position = new Vector3(0, 3);
GameObject.FindWithTag("postVol").GetComponent<PostProcessVolume>().profile.TryGetSettings(out Bloom bloom);
Input.SetMouseButton(0, true);
for (int i = 0; i < 5; i++)
{
    Frames(10);
    Console.WriteLine($"time slowed: time scale {Time.timeScale:0.000}, bloom {bloom.intensity.value:0.00}");
}
// The camera sits at (0, 0, -10), so the player at (0, 3) is at screen (0, 3). The pointer is 10
// right and 10 up of him, at 45 degrees.
Input.mousePosition = new Vector3(10, 13);
Input.SetMouseButton(0, false);
Frames(1);
Console.WriteLine($"dashed toward the pointer: velocity {body.velocity}");
// Ten frames bring time back to a scale of 1 and bloom back to 9.
Frames(10);
Console.WriteLine($"time back: time scale {Time.timeScale}, bloom {bloom.intensity.value:0.00}");

// the robber runs and jumps where the triggers send him, and is caught
Rigidbody2D robberBody = robber.GetComponent<Rigidbody2D>();
Scenes.Trigger(robber, "moveRight");
Frames(12);
Console.WriteLine($"robber ran right: velocity {robberBody.velocity}");
Scenes.Trigger(robber, "moveUp");
Frames(1);
Console.WriteLine($"robber jumped: velocity {robberBody.velocity}");
robber.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player });
Console.WriteLine($"caught: victory shown {GameObject.Find("victoryTar") != null}");
// The next level loads only on the 151st frame after the catch.
Frames(151);

static void Frames(int count)
{
    for (int i = 0; i < count; i++)
        Engine.Frame();
}
