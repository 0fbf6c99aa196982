/*
 * Runs a five-mark lock: each press cycles one mark through sprites 0 to 4, and the string of all
 * five marks is compared after every press. A match hides the controls and hints; one second
 * later, correct saves DOOR1 as 1 and shows the opened room. setRoomInfo clears the marks on each
 * visit and shows the opened view when DOOR1 is already set.
 */
using UnityEngine;
using UnityEngine.UI;

//判別
public class Can412Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Sprite[] markImages;
    public Image[] mImages;
    public GameObject numbers;
    public GameObject buttons;
    public Image room1;
    public Image room2;
    public Button roomBtn;
    /// <summary>
    /// Mark per slot, 0 to 4, reset to 0 on each visit.
    /// </summary>
    int[] markArray;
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
        markArray = new int[5];
        for (int i = 0; i < markArray.Length; i++)
        {
            mImages[i].sprite = markImages[0];
        }

        if (PlayerPrefs.GetInt("DOOR1") == 1)
        {
            numbers.gameObject.SetActive(false);
            roomBtn.gameObject.SetActive(true);
            room1.gameObject.SetActive(false);
            room2.gameObject.SetActive(true);            
        }
        else
        {
            roomBtn.gameObject.SetActive(false);
            room2.gameObject.SetActive(false);
        }

        changeAction();
    }

    //用メソッド
    public void changeAction()
    {
        if (PlayerPrefs.GetInt("DOOR1") == 0 && mgr.hintMode == 1)
        {
            mgr.hintBtns[12].gameObject.SetActive(true);
            mgr.hintBtns[13].gameObject.SetActive(true);
        }
        else
        {
            mgr.hintBtns[12].gameObject.SetActive(false);
            mgr.hintBtns[13].gameObject.SetActive(false);
        }
    }

    //ボタン押した事の処理
    public void pushEvent(int index)
    {
        // index picks the slot and must be 0 to 4.
        int n = markArray[index];
        n++;
        if (n == 5)
        {
            n = 0;
        }

        markArray[index] = n;

        mImages[index].sprite = markImages[n];


        // For example, 2, 0, 3, 4 and 2 presses on slots 0 to 4 give "20342", the accepted answer.
        string ans = string.Format("{0}{1}{2}{3}{4}", markArray[0], markArray[1], markArray[2], markArray[3], markArray[4]);
        Debug.Log(ans);

        if (ans == "20342")
        {
            mgr.playSE(6);
            buttons.gameObject.SetActive(false);
            // rootFlg stays false until correct runs one second later.
            mgr.rootFlg = false;
            mgr.hintBtns[12].gameObject.SetActive(false);
            mgr.hintBtns[13].gameObject.SetActive(false);
            Invoke("correct",1);
        }
        else
        {
            mgr.playSE(2);
        }

    }

    void correct()
    {
        PlayerPrefs.SetInt("DOOR1",1);
        mgr.playSE(3);
        numbers.gameObject.SetActive(false);
        roomBtn.gameObject.SetActive(true);
        room1.gameObject.SetActive(false);
        room2.gameObject.SetActive(true);
        mgr.rootFlg = true;
    }
}
