/*
 * Checks the failure and repeat paths of the same rooms: a wrong code, a lock left half entered,
 * the wrong item offered, and a solved dial code entered again. Each test asserts what stays
 * unsaved, unhanded or reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The rules and error paths that the rooms rest on.
public class RuleTests
{
    [Fact]
    public void aWrongCodeShowsItsMarksAndClearsAfterASecond()
    {
        // A wrong first digit plays sound 2 and marks all four digits with numImages[11]. One
        // second later they clear, the buttons return, KINKO stays 0, and the player stays in
        // Can311.
        var ex = play("MOVE=1", "go Can31", "go Can311", "push 1", "push 0", "push 0", "push 0");
        var can311 = ex.room<Can311Mgr>();
        Assert.True(ex.sound(2));
        Assert.All(can311.numbers.Take(4), n => Assert.Equal("numImages[11]", art(n)));
        Assert.False(shown(can311.buttons));
        ex.then("wait 1");
        Assert.All(can311.numbers.Take(4), n => Assert.False(shown(n)));
        Assert.True(shown(can311.buttons));
        Assert.Equal(0, PlayerPrefs.GetInt("KINKO"));
        Assert.Same(ex.rooms["Can311"], ex.mgr.nowRoom);
    }

    [Fact]
    public void reEntryStartsTheLocksAfresh()
    {
        // Digits entered before leaving are gone on return, and the full code still works.
        var ex = play("MOVE=1", "go Can31", "go Can311", "push 5", "push 0", "go Can31", "go Can311");
        Assert.All(ex.room<Can311Mgr>().numbers.Take(4), n => Assert.False(shown(n)));
        ex.then(times(4, "push 0"));
        Assert.Equal(1, PlayerPrefs.GetInt("KINKO"));
        // One press, then leaving, resets the mark to markImages[0], and the next press moves it
        // to markImages[1].
        ex = play("", "go Can412", "push 0", "go Can41", "go Can412");
        Assert.Equal("markImages[0]", art(ex.room<Can412Mgr>().mImages[0]));
        ex.then("push 0");
        Assert.Equal("markImages[1]", art(ex.room<Can412Mgr>().mImages[0]));
    }

    [Fact]
    public void anotherItemThanTheOneAskedForIsRefused()
    {
        // A spade in the clover slot plays no sound 13 and stays held. magnetB is likewise refused
        // at the panel.
        var ex = play("spade=1 magnetB=1", "go Can422", "select spade", "push 0");
        Assert.False(ex.sound(13));
        Assert.Equal(1, ex.mgr.itemDic["spade"]);
        ex.then("go Can41121", "select magnetB", "push 0");
        Assert.Equal("鉄の板がピッタリはまっている。", ex.message());
        Assert.Equal(0, ex.mgr.itemDic["magnet"]);
    }

    [Fact]
    public void aSolvedDialCodeFiresOnce()
    {
        // With WATER already set, the same code plays no sound 6 and keeps buttonRyu hidden.
        var ex = play("WATER=1", "go Can41222").then(RoomTests.waterCode);
        Assert.False(ex.sound(6));
        Assert.False(shown(ex.room<Can41222Mgr>().buttonRyu));
    }
}
