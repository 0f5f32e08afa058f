// The start: does the engine's part on the stand-in in stubs/, and prints what a player would see.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the title and level scenes through simulated frames, feeding input and contacts between
// steps as a player would. Frame steps a tenth of a second, prints the view, then takes
// SceneManager.lastLoaded and builds the view for that scene, exiting with 0 on WinScreen; if the
// collectables run out first, the code falls through to exit 1.
var view = Scenes.Title();
for (var frame = 0; frame < 30; frame++)
{
    Frame();
}
Console.WriteLine("A key is held.");
Input.anyKey = true;
while (GameObject.Find("Player") == null)
{
    Frame();
}
Input.anyKey = false;
var player = GameObject.Find("Player");
Frame();
Console.WriteLine("Lands on the floor, walks right.");
Engine.Collide(player, GameObject.Find("Floor"));
Input.axes["Horizontal"] = 1;
Frame();
Frame();
Input.axes["Horizontal"] = 0;
Console.WriteLine("Jumps.");
// Input clears buttonsDown at the end of each step, so this press lasts one frame.
Input.buttonsDown.Add("Jump");
Frame();
Console.WriteLine("Lands, touches fake news.");
// Physics stops the fall where the player lands.
player.GetComponent<Rigidbody2D>().velocity.y = 0;
Engine.Collide(player, GameObject.Find("Floor"));
Engine.Trigger(player, GameObject.Find("Fakenews"));
Frame();
while (GameObject.Find("Collectable") is GameObject collectable)
{
    Console.WriteLine("Touches a collectable.");
    Engine.Trigger(player, collectable);
    Frame();
}
Console.WriteLine("WinScreen was not reached.");
return 1;

void Frame()
{
    Engine.Step(0.1f);
    Console.WriteLine(view());
    var scene = SceneManager.lastLoaded;
    SceneManager.lastLoaded = null;
    if (scene != null)
    {
        Console.WriteLine($"Scene loaded: {scene}");
        if (scene == "WinScreen")
        {
            Console.WriteLine("You win.");
            Environment.Exit(0);
        }
        // Any other name, such as the "0" of a restart, rebuilds the title.
        view = scene == Scenes.levelName ? Scenes.Level() : Scenes.Title();
    }
}
