using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A room with no state or actions of its own.
/// </summary>
public class Can4111Mgr : MonoBehaviour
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



    //ボタン押した事の処理
    public void pushEvent(int index)
    {

    }

}
