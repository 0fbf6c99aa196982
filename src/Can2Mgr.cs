/*
 * Shows or hides a door overlay depending on whether the roomKey item holds 2, and picks its
 * sprite from the DOOR_LOCK preference; start, update and button presses do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Can2Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Sprite[] doorImages;
    public Image doorImage;
    public Image door;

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

        // Any roomKey value other than 2, including 0 and 1, hides the door.
        if (mgr.itemDic["roomKey"] == 2)
        {
            door.gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("DOOR_LOCK") == 1)
            {
                doorImage.sprite = doorImages[1];
            }
            else
            {
                doorImage.sprite = doorImages[0];
            }
        }
        else
        {
            door.gameObject.SetActive(false);
        }

    }

    public void pushEvent(int index)
    {

    }

}
