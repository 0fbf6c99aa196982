/*
 * Sets the room picture from saved progress: sprite 0 before MOVE is set, then sprite 1, then
 * sprite 2 once KINKO is also set. Button presses do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Can3Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Sprite[] rImages;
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

    public void changeAction()
    {

        // KINKO is read only after MOVE, so KINKO alone still leaves sprite 0.
        if (PlayerPrefs.GetInt("MOVE") == 1)
        {
            if (PlayerPrefs.GetInt("KINKO") == 1)
            {
                roomImage.sprite = rImages[2];
            }
            else
            {
                roomImage.sprite = rImages[1];
            }
        }
        else
        {
            roomImage.sprite = rImages[0];
        }



    }

    public void pushEvent(int index)
    {

    }

}
