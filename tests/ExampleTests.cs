// The host's typed commands (issue 6): what a person types that the host cannot follow.
using Xunit;

public class ExampleTests
{
    [Fact]
    public void UnknownCommandsAndPathsSaySoAndTheRunGoesOn()
    {
        var p = new Play("kinect");
        string printed = p.Do("fly away", "press Nowhere/Button", "wait x", "print TestKinect/Root/Target");
        Assert.Contains("unknown command: fly", printed);
        Assert.Contains("no object at Nowhere/Button", printed);
        Assert.Contains("bad command: wait x", printed);
        Assert.Contains("Target (0.00, 0.00, 0.00)", printed);
    }
}
