/*
 * Runs a two-stage pickup. The first button saves SHOES as 1, and the second must then be pressed
 * seven times, alternating the picture, before it gives the clover item. count tracks those
 * presses in this object only and restarts at 0 on each visit while the clover is still 0.
 * changeAction and the shoes press both decide hint button 14 from the same conditions.
 */
using UnityEngine;
using UnityEngine.UI;

//判別
public class Can41211Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Sprite[] roomImages;
    public Image rImage;
    public Button button1;
    public Button button2;
    int count;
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
        int kbn = PlayerPrefs.GetInt("SHOES");


        // A SHOES value other than 0 or 1, or a clover already taken, falls to the last branch
        // with both buttons hidden.
        if (kbn == 0)
        {
            rImage.sprite = roomImages[0];
            button1.gameObject.SetActive(true);
            button2.gameObject.SetActive(false);
        }
        else if (kbn == 1 && mgr.itemDic["clover"] == 0)
        {
            count = 0;
            rImage.sprite = roomImages[2];
            button1.gameObject.SetActive(false);
            button2.gameObject.SetActive(true);
        }
        else
        {
            rImage.sprite = roomImages[2];
            button1.gameObject.SetActive(false);
            button2.gameObject.SetActive(false);
        }
        changeAction();
    }

    //用メソッド
    public void changeAction()
    {
        int kbn = PlayerPrefs.GetInt("SHOES");
        if (kbn == 1 && mgr.itemDic["clover"] == 0 && mgr.hintMode == 1)
        {
            mgr.hintBtns[14].gameObject.SetActive(true);
        }
        else
        {
            mgr.hintBtns[14].gameObject.SetActive(false);
        }
    }

    //ボタン押した事の処理
    public void pushEvent(int index)
    {
        if (index == 0)
        {
            rImage.sprite = roomImages[2];
            button1.gameObject.SetActive(false);
            button2.gameObject.SetActive(true);
            count = 0;
            PlayerPrefs.SetInt("SHOES", 1);
            if (mgr.hintMode == 1)
            {
                mgr.hintBtns[14].gameObject.SetActive(true);
            }
            else
            {
                mgr.hintBtns[14].gameObject.SetActive(false);
            }
        }
        else
        {
            // Presses 1 to 5 show sprite 3 on odd counts and sprite 2 on even ones; press 6 shows
            // sprite 1, and press 7 gives the clover and hides the button.
            count++;
            if (count <= 5)
            {
                if (count % 2 == 1)
                {
                    rImage.sprite = roomImages[3];
                }
                else
                {
                    rImage.sprite = roomImages[2];
                }
            }
            else if (count == 6)
            {
                rImage.sprite = roomImages[1];
            }
            else if (count == 7)
            {
                // Storing clover as 1 sends later visits to the branch with both buttons hidden.
                mgr.updateValue("clover", 1);
                rImage.sprite = roomImages[2];
                button2.gameObject.SetActive(false);
                mgr.hintBtns[14].gameObject.SetActive(false);
            }
        }
    }

}
