/*
 * Cycles sprites 0, 1 and 2 on each press, handing out magnetB on the press made while sprite 1
 * shows. If magnetB is already nonzero, step 0 skips straight to sprite 2.
 */
using UnityEngine;
using UnityEngine.UI;

//判別
public class Can41221Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Sprite[] roomImages;
    public Image roomImage;
    /// <summary>
    /// Set to 0 only in Start and left untouched by setRoomInfo, so the step and sprite carry over
    /// between visits.
    /// </summary>
    int kbn;
    // Start is called before the first frame update
    void Start()
    {
        kbn = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setRoomInfo()
    {

    }

    //ボタン押した事の処理
    public void pushEvent(int index)
    {
        if (kbn == 0)
        {
            if (mgr.itemDic["magnetB"] == 0)
            {
                kbn = 1;
                roomImage.sprite = roomImages[1];
            }
            else
            {
                kbn = 2;
                roomImage.sprite = roomImages[2];
            }
        }
        else if (kbn == 1)
        {
            mgr.updateValue("magnetB",1);
            kbn = 2;
            roomImage.sprite = roomImages[2];
        }
        else if (kbn == 2)
        {
            kbn = 0;
            roomImage.sprite = roomImages[0];
        }
    }

}
