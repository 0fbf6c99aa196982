/*
 * Shows the room before or after the MOVE preference is set, and after it offers the dia pickup
 * while the dia item is still 0; pressing it hides the pickup and stores dia as 1.
 */
using UnityEngine;
using UnityEngine.UI;

//判別
public class Can32Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Sprite[] rImages;
    public Image roomImage;
    public Image dia;
    public Button dButton;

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

        // Both pickup pieces are hidden first, so a visit after collection shows neither.
        dButton.gameObject.SetActive(false);
        dia.gameObject.SetActive(false);


        if (PlayerPrefs.GetInt("MOVE") == 1)
        {
            //動いた後
            roomImage.sprite = rImages[1];
            if (mgr.itemDic["dia"] == 0)
            {
                dButton.gameObject.SetActive(true);
                dia.gameObject.SetActive(true);
            }
        }
        else
        {
            //動かすまで時
            roomImage.sprite = rImages[0];
        }



    }

    //ボタン押した事の処理
    public void pushEvent(int index)
    {
        // The pickup is hidden at once rather than waiting for the next refresh.
        dButton.gameObject.SetActive(false);
        dia.gameObject.SetActive(false);
        mgr.updateValue("dia", 1);
    }

}
