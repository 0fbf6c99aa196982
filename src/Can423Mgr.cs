/*
 * Shows the room in three states from the TABAKO pref and tabako item: not dropped (sprite 0 and a
 * message), dropped but not taken (sprite 1 with a pickup button) or taken (sprite 2). It also
 * shows the door once DOOR3 is 1 and hint button 18 in hint mode 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Can423Mgr : MonoBehaviour {

public GameMgr mgr;
public Image rImage;
public Sprite[] roomImages;
public Button tabakoButton;
public Image door;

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
		// Hidden first so that only the dropped-but-not-taken branch shows it.
		tabakoButton .gameObject.SetActive(false);
		if(PlayerPrefs.GetInt("TABAKO") == 1){
			if(mgr.itemDic["tabako"] != 0){
				rImage.sprite = roomImages[2];
			}else{
				rImage.sprite = roomImages[1];
				tabakoButton.gameObject.SetActive(true);
			}
		}else{
			rImage.sprite = roomImages[0];
		    mgr.showMessage("奥のほうに何かあるな。");
		}
		if(PlayerPrefs.GetInt("DOOR3") == 1){
			door.gameObject.SetActive(true);
		}else{
			door.gameObject.SetActive(false);
		}
		if(mgr.hintMode == 1){
			mgr.hintBtns[18].gameObject.SetActive(true);
		}else{
			mgr.hintBtns[18].gameObject.SetActive(false);
		}
		return;
	}

	public void pushEvent(int index){
		tabakoButton.gameObject.SetActive(false);
		rImage.sprite = roomImages[2];
		mgr.updateValue("tabako",1);
		return;
	}
}
