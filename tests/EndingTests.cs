/*
 * Checks the ending scene as reached from the given saved values: the timed title rise and text
 * fade, and what each of its buttons prints or plays.
 */
using UnityEngine;
using Xunit;
using static Play;

// The ending scene, reached through the exit door.
public class EndingTests
{
    /// <summary>
    /// These saved values and commands are expected to make the push request EndingScene, which run
    /// then builds at once.
    /// </summary>
    static Example ending() => play("roomKey=2 DOOR_LOCK=1", "go Can21", "push 0");

    [Fact]
    public void titleRisesLinesFadeInAndTheButtonsShowLast()
    {
        var ex = ending().then("wait 9");
        Assert.Equal(330, ex.ending.congraturations.transform.localPosition.y, 1);
        Assert.Equal(1, ex.ending.endText[0].color.a, 2);
        Assert.Equal(0, ex.ending.endText[4].color.a, 2);
        Assert.False(shown(ex.ending.endBtn));
        ex.then("wait 10");
        Assert.All(ex.ending.endText, text => Assert.Equal(1, text.color.a, 2));
        Assert.True(shown(ex.ending.endBtn));
        // Source 1 is the music source that buildEnding added second.
        Assert.True(ex.ending.GetComponents<AudioSource>()[1].isPlaying);
    }

    [Fact]
    public void buttonsOpenThePagesTheTitleAndTheAd()
    {
        var ex = ending();
        Assert.Contains("open market://", ex.printed("push 0"));
        Assert.Contains("open http://", ex.printed("push 1"));
        Assert.Contains("TitleScene", ex.printed("push 2"));
        var ad = ex.printed("push 3");
        Assert.Contains("ad shown and closed", ad);
        Assert.Contains("ad loaded", ad);
        Assert.Equal("sound: click", ex.printed("push 7").Trim());
    }
}
