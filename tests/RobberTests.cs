/*
 * Drives the robber through trigger zones and collisions sent by hand, then checks his velocity,
 * facing, the win and lose screens and which scene is loaded. The engine here has no gravity or
 * motion, so velocities only add up and the robber stays grounded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RobberTests
{
    [Fact]
    public void TriggersSteerAndJumpTheRobber()
    {
        Level.Load("Level1");
        GameObject robber = Level.robber;
        Rigidbody2D body = robber.GetComponent<Rigidbody2D>();
        Scenes.Trigger(robber, "moveRight");
        Level.Frames(20);
        Assert.Equal(6, body.velocity.x);
        Assert.Equal(-1, robber.transform.localScale.x);

        Scenes.Trigger(robber, "moveLeft");
        Level.Frames(1);
        // The left turn flips the speed at once rather than building it up.
        Assert.Equal(-6, body.velocity.x);
        Assert.Equal(1, robber.transform.localScale.x);

        Scenes.Trigger(robber, "moveUp");
        Level.Frames(1);
        Assert.Equal(60, body.velocity.y);
        // he jumps while grounded until he has touched the goal, then once more
        Level.Frames(1);
        // Still on the ground, he jumps again each frame, adding 60 each time.
        Assert.Equal(120, body.velocity.y);
        Scenes.Trigger(robber, "moveGoal");
        Level.Frames(2);
        Assert.Equal(180, body.velocity.y);
    }

    [Theory]
    [InlineData("Level1", "Level2")]
    [InlineData("Level2", "Level3")]
    [InlineData("Level3", "Level4")]
    [InlineData("Level4", "Credits")]
    public void CatchingTheRobberWinsAndLoadsTheNextLevelOnly(string level, string next)
    {
        Level.Load(level);
        robberScript robber = Level.robber.GetComponent<robberScript>();
        robber.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Level.player });
        Assert.True(robber.victoryTar.activeSelf);
        Assert.True(robber.victoryText.activeSelf);
        // The collision is delivered outside a frame, so its effects are checked immediately.
        Assert.Equal(0, robber.transform.localScale.x);

        Level.Frames(150);
        Assert.Equal(level, SceneManager.GetActiveScene().name);
        // The next level loads exactly on the 151st frame after the catch, not before.
        Level.Frames(1);
        Assert.Equal(next, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheHelicopterLosesAndReloadsTheLevel()
    {
        Level.Load("Level2");
        robberScript robber = Level.robber.GetComponent<robberScript>();
        Scenes.Trigger(robber.gameObject, "helicopter");
        Assert.True(robber.loseTar.activeSelf);
        Assert.True(robber.loseText.activeSelf);
        Assert.Equal(0, robber.transform.localScale.x);

        Level.Frames(151);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        // A new robber object shows the level was rebuilt.
        Assert.NotSame(robber.gameObject, Level.robber);
    }
}
