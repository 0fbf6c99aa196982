using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Room with only a message, shown when the hint button is pressed; entry and clicks do nothing.
/// </summary>
public class Can22Mgr : MonoBehaviour {
	public GameMgr mgr;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	//入室時に部屋情報を読み込む
	public void setRoomInfo () {
		
	}
	//ヒントボタンが押された際に反応する処理
	public void changeAction () {
		mgr.showMessage("懐かしい。毎日回して担当変えてたな～。");
	}
	//オブジェクトクリック時に反応する処理
	public void pushEvent (int index) {
	}
}
