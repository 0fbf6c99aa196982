using UnityEngine;
using UnityEngine.UI;

//判別
public class Can41Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Image door1;
    public Image door2;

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
        // The doors show the saved CLOCK and DOOR1 flags separately, and each opens on its own.
        if (PlayerPrefs.GetInt("CLOCK") == 1)
        {
            door1.gameObject.SetActive(true);
        }
        else
        {
            door1.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("DOOR1") == 1)
        {
            door2.gameObject.SetActive(true);
        }
        else
        {
            door2.gameObject.SetActive(false);
        }
    }

    //ボタン押した事の処理
    public void pushEvent(int index)
    {

    }

}
