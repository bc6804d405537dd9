/*
 * Plays Level1, and Level3 for reloads, through the engine and checks the player scripts by their
 * visible effects: velocity, facing scale, animation clip names, time scale, bloom, the arrow's
 * size and the pause markers. Each test loads its level first, which also resets time and the
 * horizontal axis, since engine state persists between tests.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void RunBuildsSpeedFacesTheWayAndWalks()
    {
        Level.Load("Level1");
        Rigidbody2D body = Level.player.GetComponent<Rigidbody2D>();
        Animator anim = Level.player.GetComponent<Animator>();
        Input.SetAxis("Horizontal", 1);
        Level.Frames(1);
        // The first frame of running gives half a unit a second; by 21 frames the speed has
        // settled at 6.
        Assert.Equal(0.5f, body.velocity.x);
        Level.Frames(20);
        Assert.Equal(6, body.velocity.x);
        // Facing right shows as a negative x scale.
        Assert.Equal(-1, Level.player.transform.localScale.x);
        Assert.Equal("DetectWalk", anim.GetCurrentAnimatorClipInfo(0)[0].clip.name);

        // no input: the speed falls to 5 and he idles; then he runs left from there
        Input.SetAxis("Horizontal", 0);
        Level.Frames(1);
        Assert.Equal("DetectIdle", anim.GetCurrentAnimatorClipInfo(0)[0].clip.name);
        Input.SetAxis("Horizontal", -1);
        Level.Frames(1);
        Assert.Equal(-5.5f, body.velocity.x);
        Assert.Equal(1, Level.player.transform.localScale.x);
        // straight back to the right, still walking: he turns
        Input.SetAxis("Horizontal", 1);
        Level.Frames(1);
        Assert.Equal(-1, Level.player.transform.localScale.x);
    }

    [Fact]
    public void SpaceJumpsFromTheGroundOnly()
    {
        Level.Load("Level1");
        Rigidbody2D body = Level.player.GetComponent<Rigidbody2D>();
        Input.PressKey(KeyCode.Space);
        Level.Frames(1);
        // The engine here has no gravity, so the 40 stays. The second assert proves that a press
        // at y 3, off the ground, adds nothing.
        Assert.Equal(40, body.velocity.y);

        Level.player.transform.position = new Vector3(0, 3);
        Input.PressKey(KeyCode.Space);
        Level.Frames(1);
        Assert.Equal(40, body.velocity.y);
    }

    [Fact]
    public void HeldMouseInTheAirSlowsTimeAndTheReleaseDashesTowardThePointer()
    {
        Level.Load("Level1");
        GameObject player = Level.player, arrow = GameObject.Find("arrow");
        PlayerMovement movement = player.GetComponent<PlayerMovement>();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        GameObject.FindWithTag("postVol").GetComponent<PostProcessVolume>().profile.TryGetSettings(out Bloom bloom);

        // on the ground a press does nothing
        Input.SetMouseButton(0, true);
        Level.Frames(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, arrow.transform.localScale.x);

        player.transform.position = new Vector3(0, 3);
        Input.SetMouseButton(0, true);
        Level.Frames(1);
        // Unlike on the ground, one held frame in the air starts the slowdown, and the pause
        // marker swaps in at once.
        Assert.Equal(0.9f, Time.timeScale);
        Assert.Equal(0.525f, arrow.transform.localScale.x, 3);
        Assert.True(movement.paused.activeSelf);
        Assert.False(movement.unpaused.activeSelf);

        // time stays stopped while the button is held
        Level.Frames(100);
        // At time scale 0 the engine runs no FixedUpdate, since its step counter never reaches 1,
        // but Update still runs each frame.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(10, bloom.intensity.value);
        Assert.Equal(1, arrow.transform.localScale.x);

        // the pointer is up and right of the player, at 45 degrees
        body.velocity = new Vector2(0, -20);
        Input.mousePosition = new Vector3(10, 13);
        Input.SetMouseButton(0, false);
        Level.Frames(1);
        // The camera sits at (0, 0, -10), so the player at (0, 3) maps to screen (0, 3). The
        // pointer at (10, 13) is 10 right and 10 up, which is 45 degrees. A dash of speed 100
        // along that line gives 70.71 on each axis, replacing the -20 rather than adding to it.
        Assert.Equal(70.71f, body.velocity.x, 2);
        Assert.Equal(70.71f, body.velocity.y, 2);
        Level.Frames(10);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(9, bloom.intensity.value);
        Assert.Equal(0, arrow.transform.localScale.x);
        Assert.True(movement.unpaused.activeSelf);
        Assert.False(movement.paused.activeSelf);
    }

    [Fact]
    public void RAndDeathReloadTheLevelAndEscapeQuits()
    {
        Level.Load("Level3");
        GameObject player = Level.player;
        Input.PressKey(KeyCode.R);
        // Loads wait a frame in the engine, so the reload is checked after two frames.
        Level.Frames(2);
        Assert.NotSame(player, Level.player);
        Assert.Equal("Level3", SceneManager.GetActiveScene().name);

        player = Level.player;
        Scenes.Trigger(player, "death");
        Level.Frames(1);
        // The death zone is sent outside a frame, so the next frame already loads the new player.
        Assert.NotSame(player, Level.player);
        Assert.Equal("Level3", SceneManager.GetActiveScene().name);

        bool quit = false;
        System.Action quitting = () => quit = true;
        Application.quitting += quitting;
        Input.PressKey(KeyCode.Escape);
        Level.Frames(1);
        // The handler is removed because the quitting event is static and would outlive this test.
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void ArrowTurnsTowardThePointerAndMirrorsWhenThePlayerFacesRight()
    {
        Level.Load("Level1");
        pointAtMouse pointer = new GameObject("pointer").AddComponent<pointAtMouse>();
        pointer.target = Level.player.transform;

        // the pointer straight above the player: 90 degrees, less 45
        Input.mousePosition = new Vector3(0, 11);
        Level.Frames(1);
        // Rotating the x axis shows the arrow's direction. With the camera at z -10, the player at
        // (0, 1) is on screen at (0, 1), so the pointer is 10 straight up.
        Vector3 pointing = pointer.transform.rotation * new Vector3(1, 0);
        Assert.Equal(0.7071f, pointing.x, 4);
        Assert.Equal(0.7071f, pointing.y, 4);
        Assert.Equal(1, pointer.transform.localScale.x);

        Level.player.transform.localScale = new Vector3(-1, 1, 1);
        Level.Frames(1);
        Assert.Equal(-1, pointer.transform.localScale.x);
    }

    [Fact]
    public void RTogglesPauseGameWhichSlowsTimeInTheAir()
    {
        Level.Load("Level1");
        GameObject player = Level.player;
        player.transform.position = new Vector3(0, 3);
        // the player's own scripts stop, so R doesn't reload the level
        player.SetActive(false);
        new GameObject("pause").AddComponent<pauseGame>().playerMovement = player.GetComponent<PlayerMovement>();

        Input.PressKey(KeyCode.R);
        Level.Frames(1);
        Assert.Equal(0.95f, Time.timeScale);
        Level.Frames(100);
        Assert.Equal(0, Time.timeScale);

        Input.PressKey(KeyCode.R);
        Level.Frames(1);
        Assert.Equal(0.02f, Time.timeScale);
        Level.Frames(10);
        Assert.Equal(1, Time.timeScale);
    }
}
