/*
 * Refreshes three markers on every visit: door3 from key value 2, door4 from DOOR3, and the
 * tobacco only when it has dropped but not been taken.
 */
using UnityEngine;
using UnityEngine.UI;


public class Can42Mgr : MonoBehaviour {

public GameMgr mgr;
public Image door3;
public Image door4;
public Image tabako;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void setRoomInfo(){
		changeAction ();
		return;
	}

	public void changeAction(){
		if(mgr.itemDic["key"] == 2){
			door3.gameObject.SetActive(true);
		}else{
			door3.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("DOOR3") == 1){
			door4.gameObject.SetActive(true);
		}else{
			door4.gameObject.SetActive(false);
		}
		// This is the same three-way test Can423Mgr uses, so both views agree.
		if(PlayerPrefs.GetInt("TABAKO") == 1){
			if(mgr.itemDic["tabako"] != 0){
				tabako.gameObject.SetActive(false);
			}else{
				tabako.gameObject.SetActive(true);
			}
		}else{
			tabako.gameObject.SetActive(false);
		}
	}

	public void pushEvent(int index){
		return;
	}
}
