/*
 * Swaps between two views based on the CLOCK preference: unsolved shows image1 and the lock
 * button, solved shows image2 and the room button.
 */
using UnityEngine;
using UnityEngine.UI;

//判別
public class Can411Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Image image1;
    public Image image2;
    public Button roomBtn;
    public Button lockBtn;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setRoomInfo()
    {
        changeAction();
    }

    //用メソッド
    public void changeAction()
    {
        // Every object is set in both branches, so a visit after the clock is solved shows no
        // leftover unsolved parts.
        if (PlayerPrefs.GetInt("CLOCK") == 1)
        {
            image1.gameObject.SetActive(false);
            image2.gameObject.SetActive(true);
            roomBtn.gameObject.SetActive(true);
            lockBtn.gameObject.SetActive(false);
        }
        else
        {
            image1.gameObject.SetActive(true);
            image2.gameObject.SetActive(false);
            roomBtn.gameObject.SetActive(false);
            lockBtn.gameObject.SetActive(true);
        }
    }

    //ボタン押した事の処理
    public void pushEvent(int index)
    {
        // Any press shows the same message, whatever the index.
        mgr.showMessage("押しても引いてもビクともしない。");
    }

}
