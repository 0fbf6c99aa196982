using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameMgrTests
{
    GameObject can22, can4111;

    // A game scene of two rooms, started by one frame.
    GameMgr start()
    {
        Engine.Clear();
        can22 = new GameObject("Can22");
        can4111 = new GameObject("Can4111");
        var mgr = new GameObject("GameMgr").AddComponent<GameMgr>();
        can22.AddComponent<Can22Mgr>().mgr = mgr;
        can4111.AddComponent<Can4111Mgr>().mgr = mgr;
        mgr.messageText = new GameObject("messageText").AddComponent<Text>();
        mgr.hintBtns = new[] { new GameObject("hint").AddComponent<Button>() };
        mgr.rooms = new[] { can22, can4111 };
        Engine.Step();
        return mgr;
    }

    [Fact]
    public void movingIsRefusedMidAnimationAndBackReturnsToTheRoomLeft()
    {
        PlayerPrefs.Open(null);
        var mgr = start();
        Assert.True(can22.activeSelf);
        mgr.rootFlg = false;
        mgr.moveRoom(can4111);
        Assert.Same(can22, mgr.nowRoom);
        mgr.rootFlg = true;
        mgr.moveRoom(can4111);
        Assert.False(can22.activeSelf);
        mgr.showBackRoom();
        Assert.True(can22.activeSelf);
        Assert.False(can4111.activeSelf);
    }

    [Fact]
    public void onlyTheSelectedHeldItemIsSelected()
    {
        PlayerPrefs.Open(null);
        PlayerPrefs.SetInt("salt", 1);
        var mgr = start();
        mgr.selectItem("spade");
        Assert.False(mgr.isSelected("spade"));
        mgr.selectItem("salt");
        Assert.True(mgr.isSelected("salt"));
        Assert.False(mgr.isSelected("heart"));
        mgr.updateValue("salt", 2);
        Assert.False(mgr.isSelected("salt"));
    }

    [Fact]
    public void savedItemStatesComeBackInANewGame()
    {
        var file = System.IO.Path.GetTempFileName();
        PlayerPrefs.Open(file);
        start().updateValue("hammer", 1);
        PlayerPrefs.Open(file);
        Assert.Equal(1, start().itemDic["hammer"]);
        System.IO.File.Delete(file);
    }

    [Fact]
    public void theHintButtonReachesTheRoomsChangeAction()
    {
        PlayerPrefs.Open(null);
        var mgr = start();
        mgr.pushHint();
        Assert.Equal(1, mgr.hintMode);
        Assert.Equal("懐かしい。毎日回して担当変えてたな～。", mgr.messageText.text);
        mgr.moveRoom(can4111);
        mgr.pushHint();
        Assert.Equal(0, mgr.hintMode);
    }
}
