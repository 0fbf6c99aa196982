using UnityEngine;
using UnityEngine.UI;

public class Can41111Mgr : MonoBehaviour
{
    public GameMgr mgr;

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

    }

    public void changeAction()
    {
        // This message shows every time changeAction is called, since nothing in this class limits
        // it.
        mgr.showMessage("見た感じそんなちゃんと掃除されてないな・・・");
    }

    //ボタン押した事の処理
    public void pushEvent(int index)
    {

    }

}
