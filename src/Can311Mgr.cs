/*
 * Runs a four-digit keypad: each press shows a digit sprite and records it, and the fourth press
 * compares the entry with "0000". A match saves KINKO as 1 and, one second later, returns to the
 * previous room through the game manager. A miss shows an error sprite and clears the entry after
 * one second. setRoomInfo must run before the first press, since it creates the digit buffer and
 * resets the cursor.
 */
using UnityEngine;
using UnityEngine.UI;

public class Can311Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Sprite[] numImages;
    public Image[] numbers;
    public GameObject buttons;

    /// <summary>
    /// Entered digits in order; -1 marks a slot not yet filled.
    /// </summary>
    int[] numArray;
    /// <summary>
    /// Next slot to fill, 0 to 3; it reaches 4 only on the press that completes the entry.
    /// </summary>
    int inputIndex;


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
        inputIndex = 0;

        numArray = new int[] { -1, -1, -1, -1 };

        for (int i = 0; i < numArray.Length; i++)
        {
            Image img = numbers[i];
            img.gameObject.SetActive(false);
        }

        changeAction();
    }

    public void changeAction()
    {

        if (mgr.hintMode == 1)
        {
            mgr.hintBtns[8].gameObject.SetActive(true);
            mgr.hintBtns[9].gameObject.SetActive(true);
        }
        else
        {
            mgr.hintBtns[8].gameObject.SetActive(false);
            mgr.hintBtns[9].gameObject.SetActive(false);
        }

    }

    public void pushEvent(int index)
    {
        Image img = numbers[inputIndex];
        // index is both the digit stored and its sprite; sprites 10 and 11 are kept for the
        // correct and wrong states.
        img.sprite = numImages[index];
        img.gameObject.SetActive(true);

        numArray[inputIndex] = index;
        inputIndex++;

        if (inputIndex == 4)
        {
            // Hiding the keypad keeps further presses out until incorrect brings it back.
            buttons.gameObject.SetActive(false);


            string pas = string.Format("{0}{1}{2}{3}", numArray[0], numArray[1], numArray[2], numArray[3]);
            Debug.Log(pas);
            if (pas == "0000")
            {
                mgr.playSE(21);
                PlayerPrefs.SetInt("KINKO", 1);

                for (int i = 0; i < numArray.Length; i++)
                {
                    Image img2 = numbers[i];

                    img2.sprite = numImages[10];
                }
                mgr.rootFlg = false;
                Invoke("correct", 1f);
            }
            else
            {
                mgr.playSE(2);

                for (int i = 0; i < numArray.Length; i++)
                {
                    Image img2 = numbers[i];

                    img2.sprite = numImages[11];
                }
                Invoke("incorrect", 1f);
                mgr.rootFlg = false;
            }
        }
        else
        {
            mgr.playSE(2);
        }



    }

    void correct()
    {
        mgr.showBackRoom();
        mgr.rootFlg = true;
    }

    void incorrect()
    {
        for (int i = 0; i < numArray.Length; i++)
        {
            Image img = numbers[i];
            img.gameObject.SetActive(false);

            inputIndex = 0;
        }
        buttons.gameObject.SetActive(true);
        mgr.rootFlg = true;
    }

}
