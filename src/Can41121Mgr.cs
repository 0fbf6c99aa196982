/*
 * Runs a panel in steps. Selecting the magnet on the plain panel stores magnet as 2, the next
 * press saves PANEL as 1 and opens it, and the press after that stores key as 1. kbn holds the
 * current step, 0 to 3; setRoomInfo rebuilds it from those saved values before changeAction
 * decides whether hint button 11 shows.
 */
using UnityEngine;
using UnityEngine.UI;

//判別
public class Can41121Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Sprite[] roomImages;
    public Image rImage;

    int kbn;    // 0:初期　1:クリップされてる　2:開いてるガラス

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
        // kbn is rebuilt from saved item and PlayerPrefs state each visit, so it never carries over
        // between visits.
        kbn = 0;

        // For example, magnet 2, PANEL 1 and key 0 give sprite 2 and step 2, so the next press
        // hands out the key.
        if (mgr.itemDic["magnet"] == 2)
        {
            if (PlayerPrefs.GetInt("PANEL") == 1)
            {
                if (mgr.itemDic["key"] != 0)
                {
                    rImage.sprite = roomImages[3];
                    kbn = 3;
                }
                else
                {
                    rImage.sprite = roomImages[2];
                    kbn = 2;
                }
            }
            else
            {
                rImage.sprite = roomImages[1];
                kbn = 1;
            }
        }
        else
        {
            rImage.sprite = roomImages[0];
        }

        changeAction();
    }
    //用メソッド
    public void changeAction()
    {
        if (kbn == 0 && mgr.hintMode == 1)
        {
            mgr.hintBtns[11].gameObject.SetActive(true);
        }
        else
        {
            mgr.hintBtns[11].gameObject.SetActive(false);
        }

    }
    //ボタン押した事の処理
    public void pushEvent(int index)
    {
        // Step 3 has no branch, so presses after the key is taken do nothing.
        if (kbn == 0)
        {
            // Without the magnet selected, step 0 only shows a message and stays where it is.
            if (mgr.isSelected("magnet"))
            {
                mgr.playSE(9);
                mgr.updateValue("magnet", 2);
                kbn = 1;
                rImage.sprite = roomImages[1];
                mgr.hintBtns[11].gameObject.SetActive(false);
            }
            else
            {
                mgr.showMessage("鉄の板がピッタリはまっている。");
            }

        }
        else if (kbn == 1)
        {
            mgr.playSE(20);
            PlayerPrefs.SetInt("PANEL", 1);
            kbn = 2;
            rImage.sprite = roomImages[2];
        }
        else if (kbn == 2)
        {
            mgr.updateValue("key", 1);

            rImage.sprite = roomImages[3];
            kbn = 3;
        }

    }

}
