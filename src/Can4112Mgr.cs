/*
 * Shows the same panel as the magnet-and-key puzzle from another view, picking one of four sprites
 * from magnet, PANEL and key; it never changes any state itself.
 */
using UnityEngine;
using UnityEngine.UI;

//判別
public class Can4112Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Sprite[] roomImages;
    public Image roomImage;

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
        // Sprite 0 is the default and stays unless magnet holds 2; in that case PANEL and key pick
        // sprite 1, 2 or 3.
        roomImage.sprite = roomImages[0];
        if (mgr.itemDic["magnet"] == 2)
        {
            if (PlayerPrefs.GetInt("PANEL") == 1)
            {
                if (mgr.itemDic["key"] != 0)
                {
                    roomImage.sprite = roomImages[3];
                }
                else
                {
                    roomImage.sprite = roomImages[2];
                }
            }
            else
            {
                roomImage.sprite = roomImages[1];
            }
        }
    }

    //ボタン押した事の処理
    public void pushEvent(int index)
    {

    }

}
