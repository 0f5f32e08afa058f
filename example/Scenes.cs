// The scenes, built in code as they would hold their objects; each returns what a player sees.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.UI;

/// <summary>
/// Each builder creates its objects in the shared engine world and returns a closure over their
/// components, so the caller can print the current state after every frame.
/// </summary>
public static class Scenes
{
    public const string levelName = "Level";

    public static Func<string> Title()
    {
        var story = new GameObject("text").AddComponent<Text>();
        new GameObject("Story").AddComponent<Typing>();
        var logo = new GameObject("Logo").AddComponent<SpriteRenderer>();
        // Starts fully transparent; Fade waits one second before raising the alpha.
        logo.color = new Color(1, 1, 1, 0);
        var fade = logo.gameObject.AddComponent<Fade>();
        fade.waitForSeconds = 1;
        fade.targetSum = 0.1f;
        // levelName is also what Program compares a loaded name with to build Level.
        new GameObject("Start").AddComponent<MainStart>().sceneName = levelName;
        return () => $"story: \"{story.text}\" | logo alpha: {logo.color.a:0.0}";
    }

    public static Func<string> Level()
    {
        var score = new GameObject("Score").AddComponent<ScoreManager>();
        score.text = new GameObject("ScoreText").AddComponent<TextMeshProUGUI>();
        // Also the number of collectables made below, so collecting every one reaches the maximum.
        score.maxCollectable = 3;
        var timer = new GameObject("Countdown").AddComponent<CountdownTimer>();
        timer.startingTime = 30;
        timer.countdownText = new GameObject("CountdownText").AddComponent<TextMeshProUGUI>();
        var player = Item("Player");
        var body = player.AddComponent<Rigidbody2D>();
        var movement = player.AddComponent<PlayerMovement>();
        var animator = movement.animator = player.AddComponent<Animator>();
        var light = movement.lightPlayer = player.AddComponent<Light2D>();
        // Two sources on one object: GetComponent would return only the first, so each is handed
        // over by field.
        movement.audioGood = player.AddComponent<AudioSource>();
        movement.audioFake = player.AddComponent<AudioSource>();
        // With mass 1, the tests expect axis -1 to give an x velocity of -3 and a jump to give a y
        // velocity of 5.
        movement.speed = 3;
        movement.jumpForce = 5;
        Item("Floor");
        Item("Fakenews").AddComponent<Fakenews>();
        for (var count = 0; count < score.maxCollectable; count++)
        {
            Item("Collectable").AddComponent<Collectable>();
        }
        return () => $"velocity: ({body.velocity.x}, {body.velocity.y}) | walking: {animator.GetBool("isWalking")} | jumping: {animator.GetBool("isJumping")}"
            + $" | light: {light.pointLightOuterRadius:0.0} | score: {score.text.text} | time: {timer.countdownText.text}";
    }

    // An object named and tagged alike, with a collider for its contacts.
    public static GameObject Item(string name)
    {
        // Calls with the same name make separate objects; GameObject.Find returns the earliest one
        // still alive.
        var item = new GameObject(name) { tag = name };
        item.AddComponent<Collider2D>();
        return item;
    }
}
