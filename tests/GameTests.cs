/*
 * Drives the game from given saved values with typed commands and checks GameMgr's state and what
 * it shows: the first room, moving and its refusal mid-animation, hint toggling, item selection
 * and use, and progress kept in a file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The game as GameMgr runs it.
public class GameTests
{
    [Fact]
    public void startReadsTheSavedGameAndShowsTheFirstRoom()
    {
        var ex = play("roomKey=2 salt=1");
        Assert.Same(ex.rooms["Can2"], ex.mgr.nowRoom);
        Assert.Single(ex.rooms.Values, room => room.activeSelf);
        Assert.Equal(2, ex.mgr.itemDic["roomKey"]);
        Assert.Equal(1, ex.mgr.itemDic["salt"]);
        Assert.True(shown(ex.room<Can2Mgr>().door));
    }

    [Fact]
    public void goingHidesTheLastRoomAndIsRefusedMidAnimation()
    {
        var ex = play("CLOCK=1 WATER=1 salt=1", "hint", "go Can311");
        Assert.True(shown(ex.mgr.hintBtns[8]));
        // Moving hides every hint button even though hintMode stays on.
        ex.then("go Can41");
        Assert.False(ex.rooms["Can311"].activeSelf);
        Assert.All(ex.mgr.hintBtns, b => Assert.False(shown(b)));
        Assert.True(shown(ex.room<Can41Mgr>().door1));
        ex.then("go Can411", "push 0", "go Can23");
        Assert.Equal("お、ひとつ浮いてる。", ex.message());
        // The push is expected to start an animation, so this go is refused until wait 1, 30
        // frames, lets it end.
        ex.then("select salt", "push 2", "go Can2");
        Assert.Same(ex.rooms["Can23"], ex.mgr.nowRoom);
        ex.then("wait 1", "go Can2");
        Assert.Same(ex.rooms["Can2"], ex.mgr.nowRoom);
        // Moving also hides the message shown earlier.
        Assert.Null(ex.message());
    }

    [Fact]
    public void hintTogglesTheRoomsHintButtonsOrMessage()
    {
        var ex = play("", "go Can412", "hint");
        Assert.True(shown(ex.mgr.hintBtns[12]) && shown(ex.mgr.hintBtns[13]));
        ex.then("hint");
        Assert.False(shown(ex.mgr.hintBtns[12]));
        ex.then("go Can422", "hint");
        Assert.Equal("トランプの柄の溝が４つある。", ex.message());
    }

    [Fact]
    public void onlyTheSelectedHeldItemIsAcceptedAndUsingItSetsTwo()
    {
        // clover is not held, so selectItem ignores it and the push is expected to do nothing.
        var ex = play("spade=1 dia=1", "go Can422", "select clover", "push 0");
        Assert.False(shown(ex.room<Can422Mgr>().mImage[0]));
        ex.then("select spade", "push 2");
        Assert.Equal(1, ex.mgr.itemDic["dia"]);
        ex.then("push 1");
        Assert.Equal(2, ex.mgr.itemDic["spade"]);
        Assert.Equal(2, PlayerPrefs.GetInt("spade"));
        Assert.False(ex.mgr.isSelected("spade"));
    }

    [Fact]
    public void progressComesBackOnTheNextStart()
    {
        // A real file this time, so SetInt during the first game writes it and the second Open
        // reads it back, as a restart would.
        var file = Path.GetTempFileName();
        File.WriteAllText(file, "MOVE=1\nKINKO=1\n");
        PlayerPrefs.Open(file);
        var ex = new Example();
        ex.buildGame();
        ex.then("go Can31", "push 0");
        PlayerPrefs.Open(file);
        ex = new Example();
        ex.buildGame();
        ex.then("go Can31");
        File.Delete(file);
        // salt was not in the file at first, so the first game's push 0 wrote it there.
        Assert.Equal(1, ex.mgr.itemDic["salt"]);
        Assert.False(shown(ex.room<Can31Mgr>().sButton));
        Assert.Equal("rImages[2]", art(ex.room<Can31Mgr>().roomImage));
    }
}
