/*
 * Chooses the room picture from the MOVE and KINKO preferences, and offers the salt pickup once
 * both are set and salt is still 0; pressing the pickup records salt as 1 through the game
 * manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Can31Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Sprite[] rImages;
    public Image roomImage;
    public Button rButton;
    public Button sButton;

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

    public void changeAction()
    {

        // The salt button starts hidden on each refresh and is turned on only in the case that
        // allows the pickup.
        sButton.gameObject.SetActive(false);


        if (PlayerPrefs.GetInt("MOVE") == 1)
        {
            if (PlayerPrefs.GetInt("KINKO") == 1)
            {
                roomImage.sprite = rImages[2];
                rButton.gameObject.SetActive(false);
                if (mgr.itemDic["salt"] == 0)
                {
                    sButton.gameObject.SetActive(true);

                }

            }
            else
            {
                roomImage.sprite = rImages[1];
                rButton.gameObject.SetActive(true);
            }
        }
        else
        {
            roomImage.sprite = rImages[0];
            rButton.gameObject.SetActive(false);
            // Before MOVE is set, the room also shows this message on each refresh.
            mgr.showMessage("いかにも怪しいシャッターがあるな・・・。");

        }



    }

    public void pushEvent(int index)
    {
        sButton.gameObject.SetActive(false);
        mgr.updateValue("salt", 1);
    }

}
