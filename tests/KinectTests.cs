// The TestKinect tile wall played through the example's kinect scene.
using UnityEngine;
using Xunit;

public class KinectTests
{
    /// <summary>Tile i under Root (after the target) was built at row i / 36, col i % 36.</summary>
    static Vector3 Home(int i) { return new Vector3(i % 36 - 17.5f, i / 36 - 5.5f, 0); }

    static Vector3 At(Play p, float x, float y)
    {
        Transform root = p.Find("TestKinect/Root").transform;
        return root.GetChild(1 + (int)(y + 5.5f) * 36 + (int)(x + 17.5f)).localPosition;
    }

    /// <summary>Tiles within 3 of the target on a ring 2.4 to 3.6 round it, on their own side; the rest at home.</summary>
    static void AssertRest(Play p, float targetX)
    {
        Transform root = p.Find("TestKinect/Root").transform;
        Vector3 target = root.Find("Target").localPosition;
        Assert.Equal(targetX, target.x, 3);
        for (int i = 0; i < 12 * 36; i++)
        {
            Vector3 home = Home(i), at = root.GetChild(i + 1).localPosition;
            if ((home - target).magnitude > 3) Assert.True((at - home).magnitude < 1e-3f, home + " moved to " + at);
            else
            {
                float r = (home - target).magnitude / 3f;
                Assert.True(((at - target) - (home - target).normalized * (2.4f + 1.2f * r)).magnitude < 1e-3f, home + " at " + at);
            }
        }
    }

    [Fact]
    public void WallRingsTheTargetBendsAsItMovesAndSettlesAgain()
    {
        var p = new Play("kinect");
        p.Do("wait 1.2");
        AssertRest(p, 0);

        p.Do("axis Horizontal 1", "wait 1");
        Assert.Equal(1f, p.Find("TestKinect/Root/Target").transform.localPosition.x, 3);
        Assert.True(At(p, 5.5f, 0.5f).y > 2.4f && At(p, 5.5f, -0.5f).y < -2.4f, "ahead rises above and falls below");
        Assert.Equal(0.5f, At(p, -2.5f, 0.5f).y, 3); // behind, over 3 units away
        Assert.Equal(3.5f, At(p, 1.5f, 3.5f).y, 3); // four rows up
        Assert.Equal(0.5f, At(p, 17.5f, 0.5f).y, 3); // over 15 units ahead

        p.Do("axis Horizontal -1", "wait 0.5");
        Assert.True(At(p, -4.5f, 0.5f).y > 2.2f, "ahead to the left rises");
        Assert.Equal(0.5f, At(p, 4.5f, 0.5f).y, 3);

        p.Do("axis Horizontal 0", "wait 1.3");
        AssertRest(p, 0.5f);
    }
}
