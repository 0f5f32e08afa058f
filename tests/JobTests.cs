/*
 * Runs the example scenes and the game scripts on the stub engine with xUnit, stepping simulated
 * frames and firing contacts directly, then checks component fields and the last scene asked for.
 * Each test starts from an empty world, and Run steps frames at a fixed time, a quarter second
 * unless given, so the timings below are counted in frames.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine is one static world, as Unity's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        // Loading any scene destroys and unlists every object left by an earlier test; the
        // recorded name is then cleared so the assertions see only this test's loads.
        SceneManager.LoadScene("Test");
        SceneManager.lastLoaded = null;
        Input.axes.Clear();
        Input.anyKey = false;
    }

    static void Run(int frames, float frameTime = 0.25f)
    {
        for (var frame = 0; frame < frames; frame++)
        {
            Engine.Step(frameTime);
        }
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    [Fact]
    public void TitleIgnoresAKeyReleasedWithinTheWaitAndLoadsTheLevelForOneHeldAfterIt()
    {
        Scenes.Title();
        Input.anyKey = true;
        // Ten frames hold the key for 2.5 s and ten more leave it up until the 5 s mark with
        // nothing loaded; one held frame after that must load Level.
        Run(10);
        Input.anyKey = false;
        Run(10);
        Assert.Null(SceneManager.lastLoaded);
        Input.anyKey = true;
        Run(1);
        Assert.Equal("Level", SceneManager.lastLoaded);
    }

    [Fact]
    public void TitleButtonLoadsTheLevelAtOnce()
    {
        Scenes.Title();
        Find<MainStart>("Start").ChangeLevel();
        Assert.Equal("Level", SceneManager.lastLoaded);
    }

    [Fact]
    public void BothTypingScriptsAppendOneCharacterEveryTenthOfASecond()
    {
        AssertTypes<Typing>();
        AssertTypes<NewBehaviourScript>();
    }

    static void AssertTypes<T>() where T : MonoBehaviour, new()
    {
        SceneManager.LoadScene("Title");
        var story = new GameObject("text").AddComponent<Text>();
        story.text = "> ";
        new GameObject("Story").AddComponent<T>();
        // Frames of 1/16 s: one character is expected by 0.125 s and the second by 0.1875 s.
        Run(2, 0.0625f);
        Assert.Equal("> D", story.text);
        Run(1, 0.0625f);
        Assert.Equal("> Do", story.text);
    }

    /// <summary>
    /// Each entry is the alpha after one more quarter-second frame: 0 while the half-second wait
    /// passes, then up by targetSum to 1; with fade-out it comes back down by the same step to
    /// -0.25 and then rises again.
    /// </summary>
    [Theory]
    [InlineData(false, new[] { 0, 0, 0, 0.25f, 0.5f, 0.75f, 1, 1 })]
    [InlineData(true, new[] { 0, 0, 0, 0.25f, 0.5f, 0.75f, 1, 0.75f, 0.5f, 0.25f, 0, -0.25f, 0, 0.25f })]
    public void FadeRaisesAlphaAfterTheWaitAndFadeOutFallsBelowZeroThenRisesAgain(bool isWithFadeOut, float[] alphas)
    {
        var sprite = new GameObject("Logo").AddComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, 0);
        var fade = sprite.gameObject.AddComponent<Fade>();
        fade.waitForSeconds = 0.5f;
        fade.targetSum = 0.25f;
        fade.isWithFadeOut = isWithFadeOut;
        foreach (var alpha in alphas)
        {
            Run(1);
            Assert.Equal(alpha, sprite.color.a);
        }
    }

    [Fact]
    public void FadeWithoutASpriteLogsAnError()
    {
        new GameObject("Logo").AddComponent<Fade>();
        Run(3);
        Assert.Contains("Error: No image on Logo", Debug.messages);
    }

    [Fact]
    public void HorizontalAxisSetsVelocityAndWalking()
    {
        Scenes.Level();
        var body = Find<Rigidbody2D>("Player");
        // A nonzero y checks that horizontal input changes only x: speed 3 times axis -1 gives -3.
        body.velocity.y = 2;
        Input.axes["Horizontal"] = -1;
        Run(1);
        Assert.Equal((-3f, 2f), (body.velocity.x, body.velocity.y));
        Assert.True(body.GetComponent<Animator>().GetBool("isWalking"));
    }

    [Fact]
    public void JumpOnlyFromTheFloor()
    {
        Scenes.Level();
        var player = Find<PlayerMovement>("Player");
        // Each round touches a new item, tagged by its name, and then presses Jump for one frame.
        foreach (var ground in new[] { "Wall", "Floor", "Wall" })
        {
            Engine.Collide(player.gameObject, Scenes.Item(ground));
            Input.buttonsDown.Add("Jump");
            Run(1);
        }
        // Only the press after landing on the floor jumps.
        Assert.Equal(5, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(player.animator.GetBool("isJumping"));
        Assert.False(player.isGrounded);

        Engine.Collide(player.gameObject, GameObject.Find("Floor"));
        Assert.True(player.isGrounded);
        Assert.False(player.animator.GetBool("isJumping"));
    }

    [Fact]
    public void PickupWidensTheLightFakeNewsPlaysItsSoundAndTheDeadZoneRestarts()
    {
        Scenes.Level();
        Run(1);
        var player = Find<PlayerMovement>("Player");
        // Fake news comes first, so audioGood must still be silent for it and playing only after
        // the collectable.
        foreach (var tag in new[] { "Fakenews", "Collectable" })
        {
            var item = GameObject.Find(tag);
            Engine.Trigger(player.gameObject, item);
            Assert.True(item == null);
            Assert.Equal(tag == "Collectable", player.audioGood.isPlaying);
        }
        Assert.True(player.audioFake.isPlaying);
        // The radius goes from the stub's default of 1 to 1.3 after one pickup.
        Assert.Equal(1.3f, player.lightPlayer.pointLightOuterRadius, 0.0001f);
        Assert.Null(SceneManager.lastLoaded);

        Engine.Trigger(player.gameObject, Scenes.Item("DeadZone"));
        // Scene build index 0 is recorded by the stub as "0".
        Assert.Equal("0", SceneManager.lastLoaded);
    }

    [Fact]
    public void CollectablesRaiseTheScoreAndTheLastLoadsWinScreen()
    {
        Scenes.Level();
        Run(1);
        var text = Find<TextMeshProUGUI>("ScoreText");
        // The Rock contact must leave the score empty and the collectable in place, and the worth
        // of 2 set here must not change the x3 expected after all three.
        Find<Collectable>("Collectable").collectableValue = 2;
        Engine.Trigger(Scenes.Item("Rock"), GameObject.Find("Collectable"));
        Assert.Equal("", text.text);
        while (GameObject.Find("Collectable") is GameObject item)
        {
            Assert.Null(SceneManager.lastLoaded);
            Engine.Trigger(GameObject.Find("Player"), item);
        }
        Assert.Equal("x3", text.text);
        Assert.Equal("WinScreen", SceneManager.lastLoaded);
    }

    [Fact]
    public void LowercaseUpdateLoadsWinScreenOnlyAtTheMaximum()
    {
        Scenes.Level();
        var score = Find<ScoreManager>("Score");
        // Called by hand: the engine looks up Update by its exact name, so it never calls this
        // lowercase method.
        score.update();
        Assert.Null(SceneManager.lastLoaded);
        score.maxCollectable = 0;
        score.update();
        Assert.Equal("WinScreen", SceneManager.lastLoaded);
    }

    [Fact]
    public void CountdownDropsByFrameTimeAndRestartsAtZero()
    {
        Scenes.Level();
        var timer = Find<CountdownTimer>("Countdown");
        Run(1);
        // After one frame 29.75 s remain and the text still shows 30; 118 more frames bring the
        // time to 0.25 s, and the next frame reaches 0 and restarts.
        Assert.Equal((29.75f, "30"), (timer.currentTime, timer.countdownText.text));
        Run(118);
        Assert.Null(SceneManager.lastLoaded);
        Run(1);
        Assert.Equal(0, timer.currentTime);
        Assert.Equal("0", SceneManager.lastLoaded);
    }

    [Fact]
    public void FakeNewsTouchedByThePlayerCutsTheTimeAtOnceAndBelowZeroRestartsNextFrame()
    {
        Scenes.Level();
        Run(1);
        var timer = Find<CountdownTimer>("Countdown");
        var player = GameObject.Find("Player");
        // A rock touching fake news leaves the time alone, while the player's touch takes 10 s
        // off.
        Engine.Trigger(Scenes.Item("Rock"), GameObject.Find("Fakenews"));
        Assert.Equal(29.75f, timer.currentTime);
        Engine.Trigger(player, GameObject.Find("Fakenews"));
        Assert.Equal((19.75f, "20"), (timer.currentTime, timer.countdownText.text));
        // The first fake news was destroyed on contact, so Find returns this one; its 20 s take
        // the time below zero, and the restart waits for the next frame.
        Scenes.Item("Fakenews").AddComponent<Fakenews>().fakeNewsValue = 20;
        Engine.Trigger(player, GameObject.Find("Fakenews"));
        Assert.Null(SceneManager.lastLoaded);
        Run(1);
        Assert.Equal("0", SceneManager.lastLoaded);
    }
}
