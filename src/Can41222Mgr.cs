/*
 * Runs a dial puzzle with four dials, each having a color and a rotation, and two solutions: one
 * saves WATER as 1 and the other saves MOVE as 1, each revealing a button. Every color or rotation
 * press calls checkAnswer, which also saves the dial state to MARK and ROTATE. The revealed
 * buttons start chains of Invoke calls that play an animation with sound and hold rootFlg false
 * until the last step shows a message.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//判別
public class Can41222Mgr : MonoBehaviour
{
    public GameMgr mgr;
    public Sprite[] buttonImages;
    public Sprite[] ryudouImages;
    public Image[] bImages;
    public Image shutterRyu;
    public Image shutterDou;
    public Button buttonRyu;
    public Button buttonDou;
    public GameObject buttons;
    /// <summary>
    /// Color per dial. It is 0 only after setRoomInfo, then 1 to 5 as the dial is pressed.
    /// </summary>
    int[] colorArray;
    /// <summary>
    /// Rotation step per dial, 0 to 4, each step being 72 degrees.
    /// </summary>
    int[] rotaArray;
    // Where the shake started
    Vector3 shakePos;
    public Image cImage;
    public Sprite[] changeImages;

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
        // Every visit starts the dials at 0 again, their images and turns too.
        colorArray = new int[4];
        rotaArray = new int[4];
        for (int i = 0; i < colorArray.Length; i++)
        {
            bImages[i].sprite = buttonImages[0];
            bImages[i].transform.localEulerAngles = new Vector3(0, 0, 0);
        }

        // The shutter buttons stay hidden on entry; a solved shutter shows only its sprite 1 look.
        buttonRyu.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("WATER") == 1)
        {
            shutterRyu.gameObject.SetActive(true);
            shutterRyu.sprite = ryudouImages[1];
        }
        else
        {
            shutterRyu.gameObject.SetActive(false);
        }

        buttonDou.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("MOVE") == 1)
        {
            shutterDou.gameObject.SetActive(true);
            shutterDou.sprite = ryudouImages[1];
        }
        else
        {
            shutterDou.gameObject.SetActive(false);
        }

        changeAction();
    }

    //用メソッド
    public void changeAction()
    {
        if (mgr.hintMode == 1)
        {
            mgr.hintBtns[15].gameObject.SetActive(true);
            mgr.hintBtns[16].gameObject.SetActive(true);
        }
        else
        {
            mgr.hintBtns[15].gameObject.SetActive(false);
            mgr.hintBtns[16].gameObject.SetActive(false);
        }
    }

    //ボタン押した事の処理
    public void pushEvent(int index)
    {
        // Indices 0 to 3 change a dial's color, 4 to 7 turn dials 0 to 3, and 8 and 9 start the
        // two shutter animations.
        if (index < 4)
        {
            mgr.playSE(2);
            //色　変更
            int kbn = index;

            int n = colorArray[kbn];
            n++;
            // Colors run 1 to 5 and wrap back to 1, never to 0.
            if (n == 6)
            {
                n = 1;
            }
            colorArray[kbn] = n;

            bImages[kbn].sprite = buttonImages[n];

            checkAnswer();
        }
        else if (index < 8)
        {
            mgr.playSE(11);
            //模様の回転
            int kbn = index - 4;

            int n = rotaArray[kbn];
            n++;
            if (n == 5)
            {
                n = 0;
            }
            rotaArray[kbn] = n;

            // Step n sets the z angle to n times -72, so step 4 is -288 and step 0 returns to 0.
            Hashtable ha = iTween.Hash("z", n * -72, "time", 0.2f);

            iTween.RotateTo(bImages[kbn].gameObject, ha);


            checkAnswer();
        }
        else if (index == 8)
        {
            buttons.gameObject.SetActive(false);
            buttonRyu.gameObject.SetActive(false);
            shutterRyu.sprite = ryudouImages[1];
            mgr.rootFlg = false;
            Invoke("actionRyu", 1);
        }
        else if (index == 9)
        {
            buttons.gameObject.SetActive(false);
            buttonDou.gameObject.SetActive(false);
            shutterDou.sprite = ryudouImages[1];
            mgr.rootFlg = false;
            Invoke("actionDou", 1);
        }
    }

    void checkAnswer()
    {
        // Colors come first, then rotations, as eight digits; for example, colors 1,5,3,2 with
        // rotations 0,2,4,3 give "15320243".
        string ans = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", colorArray[0], colorArray[1], colorArray[2], colorArray[3],rotaArray[0], rotaArray[1], rotaArray[2], rotaArray[3]);
        Debug.Log(ans);
        // Each array is packed as a four-digit number, so colors 1,5,3,2 save 1532. A leading 0
        // rotation drops a digit: 0,2,4,3 saves 243.
        PlayerPrefs.SetInt("MARK", colorArray[0] * 1000 + colorArray[1] * 100 + colorArray[2] * 10 + colorArray[3]);
        PlayerPrefs.SetInt("ROTATE", rotaArray[0] * 1000 + rotaArray[1] * 100 + rotaArray[2] * 10 + rotaArray[3]);

        // The saved flag stops a solved combination from repeating its sound and button.
        if (ans == "15320243" && PlayerPrefs.GetInt("WATER") == 0)
        {
            mgr.playSE(6);
            PlayerPrefs.SetInt("WATER",1);
            shutterRyu.sprite = ryudouImages[0];
            shutterRyu.gameObject.SetActive(true);
            buttonRyu.gameObject.SetActive(true);
        }
        else if (ans == "21533201" && PlayerPrefs.GetInt("MOVE") == 0)
        {
            mgr.playSE(6);
            PlayerPrefs.SetInt("MOVE", 1);
            shutterDou.sprite = ryudouImages[0];
            shutterDou.gameObject.SetActive(true);
            buttonDou.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs 1 s after index 8, then actionRyu1 runs 1 s later and actionRyu2 2.5 s after that;
    /// actionRyu2 ends sound 17 and restores control.
    /// </summary>
    void actionRyu()
    {
        cImage.sprite = changeImages[0];
        cImage.gameObject.SetActive(true);

        Invoke("actionRyu1", 1);
    }
    void actionRyu1()
    {
        mgr.playSE(17);
        cImage.sprite = changeImages[1];
        Invoke("actionRyu2", 2.5f);
    }
    void actionRyu2()
    {
        mgr.stopSE(17);
        cImage.gameObject.SetActive(false);
        buttons.gameObject.SetActive(true);
        mgr.rootFlg = true;
        mgr.showMessage("シンクのほうで水の音が聞こえた。");
    }

    void actionDou()
    {
        mgr.playSE(15);
        // The start position is saved because the pingPong MoveBy loops until stopped, and
        // actionDou3 puts the object back here.
        shakePos = transform.localPosition;
        iTween.MoveBy(gameObject, iTween.Hash("x", 1.5f, "time", 0.05f, "looptype", iTween.LoopType.pingPong));
        cImage.sprite = changeImages[2];
        cImage.gameObject.SetActive(true);

        // The chain runs actionDou1, actionDou2 and actionDou3 at 1.5 s steps, then actionDou4 2 s
        // later.
        Invoke("actionDou1", 1.5f);
    }
    void actionDou1()
    {
        mgr.playSE(7);
        cImage.sprite = changeImages[3];
        Invoke("actionDou2", 1.5f);
    }
    void actionDou2()
    {

        cImage.sprite = changeImages[4];
        Invoke("actionDou3", 1.5f);
    }
    void actionDou3()
    {
        iTween.Stop(gameObject);
        transform.localPosition = shakePos;
        cImage.sprite = changeImages[5];
        Invoke("actionDou4", 2f);
    }

    void actionDou4()
    {
        cImage.gameObject.SetActive(false);
        buttons.gameObject.SetActive(true);
        mgr.rootFlg = true;
        mgr.showMessage("小便器のほうで何かが落ちた音が聞こえた。");
    }
}
