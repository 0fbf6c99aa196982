/*
 * Shows four door markers, each switched on or off from its own flag on every call: CLOCK, DOOR1,
 * key value 2 and DOOR3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Can4Mgr : MonoBehaviour {

public GameMgr mgr;
public Image door1;
public Image door2;
public Image door3;
public Image door4;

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
		// Each branch sets both states, so a flag that is cleared later hides its door again.
		if(PlayerPrefs.GetInt("CLOCK") == 1){
			door1.gameObject.SetActive(true);
		}else{
			door1.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt("DOOR1") == 1){
			door2.gameObject.SetActive(true);
		}else{
			door2.gameObject.SetActive(false);
		}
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
	}

	public void pushEvent(int index){
		return;
	}
}
