using System;
using System.IO;
using Xunit;

// The example's stick: 100 x 100 at (80, 60) on an 800 x 600 screen, active area around (130, 110).
public class TouchStickTests {

    touch_Stick script = Program.Create();

    // Runs the frames as the example does and returns what the last one drew.
    string Run(params string[] frames){
        TextWriter console = Console.Out;
        StringWriter drawn = null;
        foreach (string frame in frames) {
            Console.SetOut(drawn = new StringWriter());
            Program.Frame(script, frame);
        }
        Console.SetOut(console);
        return drawn.ToString();
    }

    // The second case keeps the stick when an earlier finger lifts and the touches reorder.
    [Theory]
    [InlineData("130,110,Began", "170,90,Moved", "170,90,Stationary")]
    [InlineData("10,10,Began 130,110,Began 700,9,Began", "10,10,Ended 170,90,Moved 700,9,Moved", "170,90,Moved,1 700,9,Moved,2")]
    public void GrabAndDragFollowsTheFinger(params string[] frames){
        string drawn = Run(frames);
        Assert.Equal(0.4, script.position.x, 3);
        Assert.Equal(-0.2, script.position.y, 3);
        Assert.Equal(0.15, script.transform.position.x, 3);
        Assert.Equal(0.5, script.transform.localScale.x, 3);
        Assert.Contains("Touch ID: 0", drawn);
    }

    [Theory]
    [InlineData("170,90,Ended")]
    [InlineData("170,90,Canceled")]
    [InlineData("300,90,Moved")]
    public void ReleaseReturnsTheStickToTheCentreHidden(string release){
        Run("130,110,Began", "170,90,Moved", release, "");
        Assert.Equal(0.1, script.transform.position.x, 3);
        Assert.Equal(0.1, script.transform.position.y, 3);
        Assert.Equal(0, script.transform.localScale.x);
        Assert.False(script.isTouched());
        Assert.Equal(0, script.position.x, 3);
        Assert.Equal(0, script.position.y, 3);
    }

    [Fact]
    public void IsTouchedWhileATouchHoldsTheStick(){
        Assert.False(script.isTouched());
        Run("130,110,Began");
        Assert.True(script.isTouched());
    }

    [Fact]
    public void DebugOverlayDrawsThreeLabelsOnlyWhenOn(){
        Assert.Equal("130,490 Position: (-0.00, -0.00)\n130,510 Touch ID: 0\n130,530 Is touched: True\n", Run("130,110,Began"));
        script.debugInfo = false;
        Assert.Equal("", Run("130,110,Began"));
    }

    // Of the touches in the zone the last one takes the stick; one outside it is ignored.
    [Theory]
    [InlineData("100,100,Began 150,150,Began", "Touch ID: 1")]
    [InlineData("100,100,Began 10,10,Began", "Touch ID: 0")]
    [InlineData("10,10,Began", "Touch ID: -1")]
    public void GrabTakesTheLastTouchInTheZone(string frame, string touchId){
        Assert.Contains(touchId, Run(frame));
    }

    [Fact]
    public void FingerOutsideTheActiveAreaLeavesTheStick(){
        Run("130,110,Began", "175,110,Moved", "220,110,Moved", "240,110,Moved");
        Assert.Equal(0.2125, script.transform.position.x, 4);
    }
}
