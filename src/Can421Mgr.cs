/*
 * Shows a locked or opened state depending on whether the key item has value 2, and opens it when
 * pushEvent runs with the key selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class Can421Mgr : MonoBehaviour {

public GameMgr mgr;
public Image image1;
public Image image2;
public Button roomBtn;
public Button keyBtn;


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
		// Value 2 marks the key as already used, so the opened state persists across visits.
		if(mgr.itemDic["key"] == 2){
			image1.gameObject.SetActive(false);
			image2.gameObject.SetActive(true);
			roomBtn.gameObject.SetActive(true);
			keyBtn.gameObject.SetActive(false);
		}else{
			image1.gameObject.SetActive(true);
			image2.gameObject.SetActive(false);
			roomBtn.gameObject.SetActive(false);
			keyBtn.gameObject.SetActive(true);
		}
	}

	public void pushEvent(int index){
		if(mgr.isSelected("key")){
			mgr.playSE(18);
			mgr.updateValue("key",2);
			image1.gameObject.SetActive(false);
			image2.gameObject.SetActive(true);
			roomBtn.gameObject.SetActive(true);
			keyBtn.gameObject.SetActive(false);
		}else{
			// Without the key selected only a message appears and nothing changes.
			mgr.showMessage ("鍵が必要みたいだ。");
		}
		return;
	}
}
