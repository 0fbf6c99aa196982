/*
 * Runs a clock puzzle: two buttons each turn a hand by 30 degrees, and setting the hour hand to
 * -120 and the minute hand to -300 saves CLOCK as 1 and plays a timed door sequence. The angles
 * persist in fields between presses and are compared after each one. setRoomInfo restores the
 * solved look from CLOCK and starts the hanging dia swinging; changeAction stops and hides the dia
 * once MOVE is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//判別
public class Can33Mgr : MonoBehaviour
{
    public GameMgr mgr;

    public Image hBImage;
    public Image mBImage;

    public Button hButton;
    public Button mButton;

    public Image hHari;
    public Image mHari;

    /// <summary>
    /// Target z angles of the hands in degrees. They are set to 0 in Start only, so they carry over
    /// between visits.
    /// </summary>
    float hAngle;
    float mAngle;
    public Image door1;
    public Image door2;
    public Image dia;

    public Button dButton;
    
    // Start is called before the first frame update
    void Start()
    {
        hAngle = 0;
        mAngle = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setRoomInfo()
    {
        if (PlayerPrefs.GetInt("CLOCK") == 1)
        {
            hButton.gameObject.SetActive(false);
            mButton.gameObject.SetActive(false);
            hBImage.gameObject.SetActive(true);
            mBImage.gameObject.SetActive(true);
        }
        else
        {
            hBImage.gameObject.SetActive(false);
            mBImage.gameObject.SetActive(false);
        }

        // pingPong makes the dia swing back and forth between its start angle and 15 degrees
        // without stopping.
        Hashtable ha = iTween.Hash("z", 15, "speed", 10, "islocal", true, "looptype", iTween.LoopType.pingPong,"easetype", iTween.EaseType.linear);

        iTween.RotateTo(dia.gameObject, ha);

        changeAction();
    }

    //用メソッド
    public void changeAction()
    {
        if (PlayerPrefs.GetInt("MOVE") == 1)
        {
            iTween.Stop(dia.gameObject);
            dia.gameObject.SetActive(false);
            dButton.gameObject.SetActive(false);
        }
        else
        {
            mgr.showMessage("さっきからぜんぜん動かない。壊れてるのかな。");

            //ヒントボタンを制御
            if (mgr.hintMode == 1)
            {
                mgr.hintBtns[10].gameObject.SetActive(true);
            }
            else
            {
                mgr.hintBtns[10].gameObject.SetActive(false);
            }
        }

    }

    //ボタン押した事の処理
    public void pushEvent(int index)
    {

        // Index 2 is the out-of-reach object; it only shows a message and leaves the hands alone.
        if (index == 2)
        {
            mgr.showMessage("何かがぶら下がっているがちょうど届かない。");
            return;
        }

        mgr.messageText.gameObject.SetActive(false);

        if (index == 0)
        {
            // Each press turns the hand 30 degrees further. The value wraps to 0 on reaching -360,
            // so it stays in the range 0 to -330.
            hAngle -= 30;
            if (hAngle <= -360)
            {
                hAngle = 0;
            }
            Hashtable ha = iTween.Hash("z", hAngle, "time", 0.2f);

            iTween.RotateTo(hHari.gameObject, ha);
        }
        else
        {
            mAngle -= 30;
            if (mAngle <= -360)
            {
                mAngle = 0;
            }
            Hashtable ha = iTween.Hash("z", mAngle, "time", 0.2f);

            iTween.RotateTo(mHari.gameObject, ha);
        }

        // Four hour presses give -120 and ten minute presses give -300. The check runs after every
        // press, so the order of presses does not matter.
        if (hAngle == -120 && mAngle == -300)
        {
            mgr.playSE(6);
            mgr.hintBtns[10].gameObject.SetActive(false);
            PlayerPrefs.SetInt("CLOCK", 1);
            hButton.gameObject.SetActive(false);
            mButton.gameObject.SetActive(false);
            hBImage.gameObject.SetActive(true);
            mBImage.gameObject.SetActive(true);

            // rootFlg stays false from here until action3 runs about four seconds later; door1
            // appears at 1 s and door2 at 2 s.
            mgr.rootFlg = false;
            Invoke("action1", 1);

        }
        else
        {
            mgr.playSE(5);
        }

    }

    void action1()
    {
        door1.gameObject.SetActive(true);
        Invoke("action2", 1);
    }

    void action2()
    {
        mgr.playSE(3);
        door2.gameObject.SetActive(true);
        Invoke("action3", 2);
    }

    void action3()
    {
        door1.gameObject.SetActive(false);
        mgr.rootFlg = true;
    }

    /// <summary>
    /// Shows the given object while a button is held; buttonUp hides it again.
    /// </summary>
    public void buttonDown(GameObject obj)
    {
        obj.gameObject.SetActive(true);
    }
    public void buttonUp(GameObject obj)
    {
        obj.gameObject.SetActive(false);
    }

}
