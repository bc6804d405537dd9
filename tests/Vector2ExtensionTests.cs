/*
 * Checks that Rotate turns (2, 0) by 90 degrees counter-clockwise to (0, 2), within five decimals.
 */
using UnityEngine;
using Xunit;

public class Vector2ExtensionTests
{
    [Fact]
    public void RotateTurnsByTheDegrees()
    {
        Vector2 turned = new Vector2(2, 0).Rotate(90);
        Assert.Equal(0, turned.x, 5);
        Assert.Equal(2, turned.y, 5);
    }
}
