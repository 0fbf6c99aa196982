/*
 * Shows a tobacco box that only the selected hammer can knock loose: the TABAKO pref picks the
 * sprite, and changeAction toggles hint button 17 by hint mode.
 */
using UnityEngine;
using UnityEngine.UI;


public class Can42221Mgr : MonoBehaviour {

public GameMgr mgr;
public Sprite[] roomImages;
public Image rImage;
public Button tButton;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void setRoomInfo(){

		if(PlayerPrefs.GetInt("TABAKO") == 1){
			rImage.sprite = roomImages[1];
			tButton.gameObject.SetActive(false);
		}else{
			rImage.sprite = roomImages[0];
			tButton.gameObject.SetActive(true);
		}
		changeAction ();
		return;
	}

	public void changeAction(){
		if(mgr.hintMode == 1){
			mgr.hintBtns[17].gameObject.SetActive(true);
		}else{
			mgr.hintBtns[17].gameObject.SetActive(false);
		}
	}

	public void pushEvent(int index){
		if(mgr.isSelected("hammer")){
			mgr.playSE(20);
			tButton.gameObject.SetActive(false);
			rImage.sprite = roomImages[2];
			// rootFlg stays cleared while the 1.5 s animation runs and is restored in action,
			// which Invoke finds by name, so renaming that method breaks the call.
			mgr.rootFlg = false;
			Invoke("action",1.5f);
		}else{
			mgr.showMessage("タバコの箱か。隙間が狭くて手じゃ無理だ。");
		}
		return;
	}

	void action(){
		rImage.sprite = roomImages[1];
		PlayerPrefs.SetInt("TABAKO",1);
		// The hammer becomes 2 only if MIRROR is also 1.
		if(PlayerPrefs.GetInt("MIRROR")==1){mgr.updateValue("hammer",2);}
		mgr.rootFlg = true;
	}
}
