/*
 * Chooses the room picture from SHOES and the clover item. SHOES 2 with clover still 0 shows
 * sprite 1; SHOES 2 with the clover taken, or SHOES 1, shows sprite 2; anything else shows sprite
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;

//判別
public class Can4121Mgr : MonoBehaviour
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
        roomImage.sprite = roomImages[0];

        int kbn = PlayerPrefs.GetInt("SHOES");

        // SHOES 1 shows sprite 2 whatever clover holds.
        if (kbn == 2)
        {
            if (mgr.itemDic["clover"] == 0)
            {
                roomImage.sprite = roomImages[1];
            }
            else
            {
                roomImage.sprite = roomImages[2];
            }
        }
        else if (kbn == 1)
        {
            roomImage.sprite = roomImages[2];
        }
        else
        {
            roomImage.sprite = roomImages[0];
        }
    }

    //ボタン押した事の処理
    public void pushEvent(int index)
    {

    }

}
