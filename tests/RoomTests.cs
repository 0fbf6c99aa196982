/*
 * Plays each room's manager through scripted steps and checks what it shows, saves and hands out.
 * Each test calls play with a starting state of name=value pairs and then steps such as go, push,
 * select, hint and wait. It reads the room through room<T>, held items through mgr.itemDic and
 * saved flags through PlayerPrefs. A flag saved by one puzzle is the starting state of a later
 * room's test: DOOR_LOCK, MOVE, CLOCK and TABAKO each link two tests this way.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// One room screen or pair each.
public class RoomTests
{
    // Colors 1 5 3 2, turns 0 2 4 3 on Can41222's dials.
    public static readonly string[] waterCode = new[] { "push 0" }.Concat(times(5, "push 1")).Concat(times(3, "push 2"))
        .Concat(times(2, "push 3")).Concat(times(2, "push 5")).Concat(times(4, "push 6")).Concat(times(3, "push 7")).ToArray();

    [Fact]
    public void exitDoorFollowsRoomKeyAndDoorLock()
    {
        // With roomKey=1 the door stays hidden, while roomKey=2 shows it with doorImages[0] until
        // DOOR_LOCK=1 switches it to doorImages[1].
        Assert.False(shown(play("roomKey=1").room<Can2Mgr>().door));
        Assert.Equal("doorImages[0]", art(play("roomKey=2").room<Can2Mgr>().doorImage));
        Assert.Equal("doorImages[1]", art(play("roomKey=2 DOOR_LOCK=1").room<Can2Mgr>().doorImage));
    }

    [Fact]
    public void exitDoorOpensWithTheKeyAndTheDialCode()
    {
        // Pushing the lock without selecting the key only shows the locked message.
        var ex = play("roomKey=1", "go Can21", "push 0");
        Assert.Equal("鍵がかかっている。", ex.message());
        var can21 = ex.then("select roomKey", "push 0").room<Can21Mgr>();
        // Sound 18 is also the one checked when the key opens Can421.
        Assert.True(ex.sound(18) && shown(can21.warningImage));
        ex.then("wait 3");
        // Three seconds in, the lock background is still between 1 and 367 and the buttons are
        // hidden. The precision argument on the later asserts compares to one decimal place.
        Assert.InRange(can21.backgroundLock.transform.localPosition.y, 1, 367);
        Assert.False(shown(can21.buttonObj));
        ex.then("wait 3");
        Assert.Equal(368, can21.backgroundLock.transform.localPosition.y, 1);
        Assert.True(shown(can21.buttonObj) && !shown(can21.warningImage));
        ex.then(times(8, "push 10").Concat(times(2, "push 20")).Append("push 30")
            .Concat(times(4, "push 40")).Concat(times(2, "push 50")).ToArray());
        Assert.True(ex.sound(21));
        Assert.Equal(1, PlayerPrefs.GetInt("DOOR_LOCK"));
        // 1104 is three times the 368 reached earlier. The ending only starts on the second push
        // after that slide.
        ex.then("push 0", "wait 6");
        Assert.Equal(1104, can21.backgroundLock.transform.localPosition.y, 1);
        Assert.Null(ex.ending);
        ex.then("push 0");
        Assert.NotNull(ex.ending);
        // A digit pushed before leaving Can21 is back at numbers[0] on return.
        can21 = play("roomKey=2", "go Can21", "push 10", "go Can2", "go Can21").room<Can21Mgr>();
        Assert.Equal("numbers[0]", art(can21.numberImages[0]));
    }

    [Fact]
    public void can22HintShowsItsMessage() =>
        Assert.Equal("懐かしい。毎日回して担当変えてたな～。", play("", "go Can22", "hint").message());

    [Fact]
    public void sinkFloatsTheSpadeAndWithSaltTheHeart()
    {
        var can23 = play("", "go Can23").room<Can23Mgr>();
        // Without WATER the sink shows only initButton.
        Assert.True(shown(can23.initButton) && !shown(can23.water) && !shown(can23.spade));
        var ex = play("WATER=1 salt=1", "go Can23", "push 1", "push 2");
        // With WATER=1, pushing 1 then 2 gives the spade and leaves a message that one thing is
        // still sunk.
        Assert.Equal(1, ex.mgr.itemDic["spade"]);
        Assert.Equal("もうひとつはまだ沈んでいるのか。", ex.message());
        // Using salt on button 2 hides heart1 and plays sound 19. The heart can only be taken
        // after a one-second wait.
        can23 = ex.then("select salt", "push 2").room<Can23Mgr>();
        Assert.True(ex.sound(19) && !shown(can23.heart1));
        ex.then("wait 1", "push 3");
        Assert.Equal(1, ex.mgr.itemDic["heart"]);
        // In itemDic an item reads 0 before it is found, 1 while held and 2 once used, as salt
        // here and key and hammer below show.
        Assert.Equal(2, ex.mgr.itemDic["salt"]);
    }

    [Fact]
    public void can3AndCan31FollowMoveAndKinkoAndGiveTheSaltOnce()
    {
        Assert.Equal("rImages[0]", art(play("", "go Can3").room<Can3Mgr>().roomImage));
        // MOVE switches Can3 to rImages[1]. Can31 needs both MOVE and KINKO for rImages[2].
        Assert.Equal("rImages[1]", art(play("MOVE=1", "go Can3").room<Can3Mgr>().roomImage));
        Assert.Equal("いかにも怪しいシャッターがあるな・・・。", play("", "go Can31").message());
        var ex = play("MOVE=1 KINKO=1", "go Can31");
        Assert.Equal("rImages[2]", art(ex.room<Can31Mgr>().roomImage));
        // Leaving and returning after taking the salt keeps sButton hidden, so the salt stays at
        // 1.
        ex.then("push 0", "go Can3", "go Can31");
        Assert.Equal(1, ex.mgr.itemDic["salt"]);
        Assert.False(shown(ex.room<Can31Mgr>().sButton));
    }

    [Fact]
    public void codeLockOpensTheSafeAndGoesBack()
    {
        // Four presses of button 0 solve the safe code, save KINKO and play sound 21.
        var ex = play("MOVE=1", "go Can31", "go Can311", "push 0", "push 0", "push 0", "push 0");
        Assert.True(ex.sound(21));
        Assert.Equal(1, PlayerPrefs.GetInt("KINKO"));
        ex.then("wait 1");
        // After one second the manager is back in the Can31 room with rootFlg true.
        Assert.Same(ex.rooms["Can31"], ex.mgr.nowRoom);
        Assert.True(ex.mgr.rootFlg);
    }

    [Fact]
    public void diaShowsAfterMoveAndIsTaken()
    {
        Assert.False(shown(play("", "go Can32").room<Can32Mgr>().dia));
        var ex = play("MOVE=1", "go Can32");
        Assert.True(shown(ex.room<Can32Mgr>().dia));
        ex.then("push 0");
        Assert.Equal(1, ex.mgr.itemDic["dia"]);
        Assert.False(shown(ex.room<Can32Mgr>().dia));
    }

    [Fact]
    public void clockHandsOpenTheDoors()
    {
        // One push of 0 turns the hour hand by 30 degrees within 0.3 s, and the dia is no longer
        // at angle 0.
        var ex = play("", "go Can33", "push 0", "wait 0.3");
        var can33 = ex.room<Can33Mgr>();
        Assert.Equal(-30, can33.hHari.transform.localEulerAngles.z, 1);
        Assert.NotEqual(0, can33.dia.transform.localEulerAngles.z);
        // hBImage shows only while it is held down, and button 2 then gives the out-of-reach
        // message.
        ex.then("down hBImage");
        Assert.True(shown(can33.hBImage));
        ex.then("up hBImage", "push 2");
        Assert.False(shown(can33.hBImage));
        Assert.Equal("何かがぶら下がっているがちょうど届かない。", ex.message());
        // Three more presses of 0 and ten of 1 save CLOCK. rootFlg stays false for the 4 s that
        // door2 takes to open.
        ex.then(times(3, "push 0").Concat(times(10, "push 1")).ToArray());
        Assert.True(ex.sound(6));
        Assert.Equal(1, PlayerPrefs.GetInt("CLOCK"));
        Assert.False(ex.mgr.rootFlg);
        ex.then("wait 4");
        Assert.True(ex.mgr.rootFlg && shown(can33.door2) && !shown(can33.door1));
        Assert.False(shown(play("MOVE=1", "go Can33").room<Can33Mgr>().dia));
    }

    [Fact]
    public void overviewDoorsFollowTheSavedGame()
    {
        // key=2 means the key has been used. With these five flags all four Can4 doors show,
        // Can41's door2 shows, and the tabako shows in Can42 while the item is unheld.
        var ex = play("CLOCK=1 DOOR1=1 key=2 DOOR3=1 TABAKO=1", "go Can4");
        var can4 = ex.room<Can4Mgr>();
        Assert.True(shown(can4.door1) && shown(can4.door2) && shown(can4.door3) && shown(can4.door4));
        Assert.True(shown(ex.then("go Can41").room<Can41Mgr>().door2));
        Assert.True(shown(ex.then("go Can42").room<Can42Mgr>().tabako));
        // Once tabako is held, Can42 hides it even though TABAKO is set.
        Assert.False(shown(play("TABAKO=1 tabako=1", "go Can42").room<Can42Mgr>().tabako));
        Assert.False(shown(play("", "go Can4").room<Can4Mgr>().door1));
    }

    [Fact]
    public void can411OpensWithTheClock()
    {
        var ex = play("", "go Can411", "push 0");
        Assert.Equal("押しても引いてもビクともしない。", ex.message());
        Assert.False(shown(ex.room<Can411Mgr>().roomBtn));
        // CLOCK, saved by the Can33 clock, is what shows Can411's roomBtn.
        Assert.True(shown(play("CLOCK=1", "go Can411").room<Can411Mgr>().roomBtn));
    }

    [Fact]
    public void can41111HintShowsItsMessage()
    {
        var ex = play("", "go Can4111", "hint");
        // A hint in Can4111 leaves no message, while Can41111 has one.
        Assert.Null(ex.message());
        Assert.Equal("見た感じそんなちゃんと掃除されてないな・・・", ex.then("go Can41111", "hint").message());
    }

    [Fact]
    public void magnetOpensThePanelAndGivesTheKey()
    {
        // Pushing the panel without selecting the magnet only shows the message.
        var ex = play("magnet=1", "go Can41121", "push 0");
        Assert.Equal("鉄の板がピッタリはまっている。", ex.message());
        ex.then("select magnet", "push 0");
        Assert.True(ex.sound(9));
        // The second push after the magnet saves PANEL with sound 20. A third push leads to the
        // key, and Can4112 then shows roomImages[3].
        ex.then("push 0");
        Assert.True(ex.sound(20));
        Assert.Equal(1, PlayerPrefs.GetInt("PANEL"));
        ex.then("push 0", "go Can4112");
        Assert.Equal(1, ex.mgr.itemDic["key"]);
        Assert.Equal("roomImages[3]", art(ex.room<Can4112Mgr>().roomImage));
    }

    [Fact]
    public void markLockOpensTheDoor()
    {
        var ex = play("", "go Can412");
        // Buttons 0 to 4 get 2, 0, 3, 4 and 2 presses. DOOR1 reads 0 until a second has passed
        // after the sound.
        ex.then(times(2, "push 0").Concat(times(3, "push 2")).Concat(times(4, "push 3")).Concat(times(2, "push 4")).ToArray());
        Assert.True(ex.sound(6));
        Assert.Equal(0, PlayerPrefs.GetInt("DOOR1"));
        ex.then("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("DOOR1"));
        Assert.True(shown(ex.room<Can412Mgr>().roomBtn));
    }

    [Fact]
    public void shoesMoveAndTheSeventhPressGivesTheClover()
    {
        // The first push saves SHOES at once.
        var ex = play("", "go Can41211", "push 0");
        Assert.Equal(1, PlayerPrefs.GetInt("SHOES"));
        // Six presses of button 1 give nothing. The seventh gives the clover, and Can4121 then
        // shows roomImages[2].
        ex.then(times(6, "push 1"));
        Assert.Equal(0, ex.mgr.itemDic["clover"]);
        ex.then("push 1", "go Can4121");
        Assert.Equal(1, ex.mgr.itemDic["clover"]);
        Assert.Equal("roomImages[2]", art(ex.room<Can4121Mgr>().roomImage));
    }

    [Fact]
    public void theSecondPressGivesMagnetBOnce()
    {
        // The first push gives no magnetB and the second gives it. Further pushes leave the room
        // at roomImages[2].
        var ex = play("", "go Can4122", "go Can41221", "push 0");
        Assert.Equal(0, ex.mgr.itemDic["magnetB"]);
        ex.then("push 0");
        Assert.Equal(1, ex.mgr.itemDic["magnetB"]);
        ex.then("push 0", "push 0");
        Assert.Equal("roomImages[2]", art(ex.room<Can41221Mgr>().roomImage));
    }

    [Fact]
    public void dialsLetTheWaterInAndMoveTheUrinal()
    {
        var ex = play("", "go Can41222");
        ex.then(waterCode);
        Assert.Equal(1, PlayerPrefs.GetInt("WATER"));
        Assert.Equal(1532, PlayerPrefs.GetInt("MARK"));
        Assert.Equal(243, PlayerPrefs.GetInt("ROTATE"));
        // After button 8 and 4.5 s the sink message appears.
        ex.then("push 8", "wait 4.5");
        Assert.Equal("シンクのほうで水の音が聞こえた。", ex.message());
        ex.then("go Can4122", "go Can41222");
        // Re-entering resets the dials to buttonImages[0] and angle 0, so the next code is counted
        // from zero.
        Assert.Equal("buttonImages[0]", art(ex.room<Can41222Mgr>().bImages[0]));
        Assert.Equal(0, ex.room<Can41222Mgr>().bImages[1].transform.localEulerAngles.z);
        ex.then(times(2, "push 0").Append("push 1").Concat(times(5, "push 2")).Concat(times(3, "push 3"))
            .Concat(times(3, "push 4")).Concat(times(2, "push 5")).Append("push 7").ToArray());
        Assert.Equal(1, PlayerPrefs.GetInt("MOVE"));
        // Button 9 and 7.5 s bring the urinal message and leave the room at x 0.
        ex.then("push 9", "wait 7.5");
        Assert.Equal("小便器のほうで何かが落ちた音が聞こえた。", ex.message());
        Assert.Equal(0, ex.rooms["Can41222"].transform.localPosition.x, 0);
    }

    [Fact]
    public void keyOpensCan421()
    {
        // Without selecting the key the push only shows that a key is needed.
        var ex = play("key=1", "go Can421", "push 0");
        Assert.Equal("鍵が必要みたいだ。", ex.message());
        ex.then("select key", "push 0");
        Assert.True(ex.sound(18) && shown(ex.room<Can421Mgr>().roomBtn));
        Assert.Equal(2, ex.mgr.itemDic["key"]);
    }

    [Fact]
    public void marksShowTheSavedDialsAndHowCloseTheyAre()
    {
        // With both values saved, the short wait lets the full-match message appear.
        var ex = play("MARK=2153 ROTATE=3201", "go Can4211", "go Can42111", "wait 0.1");
        Assert.Equal("なるほどね！", ex.message());
        Assert.Equal("markImages[3]", art(ex.room<Can42111Mgr>().mImages[0]));
        // The first mark uses markImages[3] at 5 × 72 = 360 degrees.
        Assert.Equal(5 * 72, ex.room<Can42111Mgr>().mImages[0].transform.localEulerAngles.z, 1);
        // MARK alone gives a near-miss message, and with neither value set a third message shows.
        Assert.Equal("なにかおしい感じがしてきた。", play("MARK=2153", "go Can42111").message());
        Assert.Equal("よくわからない模様が並んでいる。", play("", "go Can42111").message());
    }

    [Fact]
    public void notebooksTurnTheirPages()
    {
        // Pushes 0 and 1 switch to roomImages[1] and show the note about salt.
        var ex = play("", "go Can4212", "push 0", "push 1");
        Assert.Equal("風呂に塩いっぱい入れれば浮くってことか。", ex.message());
        Assert.Equal("roomImages[1]", art(ex.room<Can4212Mgr>().rImage));
        Assert.Equal("理科のノートか。", ex.then("push 2").message());
        // Push 3 hides the book and clears the message.
        ex.then("push 3");
        Assert.False(shown(ex.room<Can4212Mgr>().book));
        Assert.Null(ex.message());
        var can42121 = ex.then("go Can42121", "push 1", "push 1", "push 2").room<Can42121Mgr>();
        Assert.Equal("roomImages[1]", art(can42121.rImage));
    }

    [Fact]
    public void fourSuitsOpenTheDoor()
    {
        var ex = play("clover=1 spade=1 dia=1 heart=1", "go Can422", "hint");
        Assert.Equal("トランプの柄の溝が４つある。", ex.message());
        // Each suit must go into its own slot in the order clover, spade, dia, heart. DOOR3 is
        // saved only after one second.
        ex.then("select clover", "push 0", "select spade", "push 1", "select dia", "push 2", "select heart", "push 3");
        Assert.True(ex.sound(13));
        Assert.Equal(0, PlayerPrefs.GetInt("DOOR3"));
        ex.then("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("DOOR3"));
        Assert.True(shown(ex.room<Can422Mgr>().roomBtn));
    }

    [Fact]
    public void hammerIsTakenOnce()
    {
        // After taking the hammer, Can4221 shows image2 and Can42211 hides hButton.
        var ex = play("", "go Can4221", "go Can42211", "push 0", "go Can4221");
        Assert.Equal(1, ex.mgr.itemDic["hammer"]);
        Assert.True(shown(ex.room<Can4221Mgr>().image2));
        Assert.False(shown(ex.then("go Can42211").room<Can42211Mgr>().hButton));
    }

    [Fact]
    public void hammerBreaksTheCigaretteBox()
    {
        var ex = play("hammer=1 MIRROR=1", "go Can4222", "go Can42221", "push 0");
        Assert.Equal("タバコの箱か。隙間が狭くて手じゃ無理だ。", ex.message());
        ex.then("select hammer", "push 0");
        Assert.True(ex.sound(20));
        ex.then("wait 1.5");
        Assert.Equal(1, PlayerPrefs.GetInt("TABAKO"));
        Assert.Equal(2, ex.mgr.itemDic["hammer"]);
        Assert.Equal(1, play("hammer=1", "go Can42221", "select hammer", "push 0", "wait 1.5").mgr.itemDic["hammer"]);
    }

    [Fact]
    public void cigarettesAreTakenOnceTheBoxIsBroken()
    {
        // Before TABAKO is set, Can423 only hints that something is at the back.
        Assert.Equal("奥のほうに何かあるな。", play("", "go Can423").message());
        var ex = play("TABAKO=1 DOOR3=1", "go Can423", "push 0");
        Assert.Equal(1, ex.mgr.itemDic["tabako"]);
        Assert.True(shown(ex.room<Can423Mgr>().door));
    }
}
