/*
 * Runs a four-slot suit puzzle: setRoomInfo shows each placed suit (item value 2) and keeps the
 * slot buttons up while any is missing, pushEvent places the selected matching suit, and once all
 * four are in, correct saves DOOR3 and opens the way after a one-second delay.
 */
using UnityEngine;
using UnityEngine.UI;


public class Can422Mgr : MonoBehaviour {

public GameMgr mgr;
public Image image1;
public Image image2;
public Button roomBtn;
public Image[] mImage;
public GameObject buttons;
public GameObject marks;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void setRoomInfo(){
		// Set by any unplaced suit, so the solved view appears only when all four are 2.
		bool buttonFlg = false;
		if(mgr.itemDic["clover"] == 2){
			mImage[0].gameObject.SetActive(true);
		}else{
			mImage[0].gameObject.SetActive(false);
			buttonFlg = true;
		}

		if(mgr.itemDic["spade"] == 2){
			mImage[1].gameObject.SetActive(true);
		}else{
			mImage[1].gameObject.SetActive(false);
			buttonFlg = true;
		}

		if(mgr.itemDic["dia"] == 2){
			mImage[2].gameObject.SetActive(true);
		}else{
			mImage[2].gameObject.SetActive(false);
			buttonFlg = true;
		}

		if(mgr.itemDic["heart"] == 2){
			mImage[3].gameObject.SetActive(true);
		}else{
			mImage[3].gameObject.SetActive(false);
			buttonFlg = true;
		}

		if(buttonFlg){
			buttons.gameObject.SetActive(true);
			image1.gameObject.SetActive(true);
			image2.gameObject.SetActive(false);
			roomBtn.gameObject.SetActive(false);
		}else{
			buttons.gameObject.SetActive(false);
			image1.gameObject.SetActive(false);
			image2.gameObject.SetActive(true);
			roomBtn.gameObject.SetActive(true);
		}

		return;
	}

	public void changeAction(){
		// The hint shows only before any suit is placed.
		if(mgr.itemDic["clover"] != 2 && mgr.itemDic["spade"] != 2 && mgr.itemDic["dia"] != 2 && mgr.itemDic["heart"] != 2){
				      
			mgr.showMessage("トランプの柄の溝が４つある。");
		}
		return;
	}

	public void pushEvent(int index){
		// The slot index must match the suit: 0 clover, 1 spade, 2 dia, 3 heart.
		if(index == 0 && mgr.isSelected("clover")){
			mgr.playSE(13);
			mgr.updateValue("clover",2);
			mImage[0].gameObject.SetActive(true);
		}
		else if(index == 1 && mgr.isSelected("spade")){
			mgr.playSE(13);
			mgr.updateValue("spade",2);
			mImage[1].gameObject.SetActive(true);
		}
		else if(index == 2 && mgr.isSelected("dia")){
			mgr.playSE(13);
			mgr.updateValue("dia",2);
			mImage[2].gameObject.SetActive(true);
		}
		else if(index == 3 && mgr.isSelected("heart")){
			mgr.playSE(13);
			mgr.updateValue("heart",2);
			mImage[3].gameObject.SetActive(true);
		}else{
			// A wrong or empty selection exits before the message is hidden or completion is
			// checked.
			return;
		}

		mgr.messageText.gameObject.SetActive(false);
		if(mgr.itemDic["clover"] == 2 && mgr.itemDic["spade"] == 2 && mgr.itemDic["dia"] == 2 && mgr.itemDic["heart"] == 2){
			buttons.gameObject.SetActive(false);
			// Input stays blocked through rootFlg until correct, called by name through Invoke,
			// restores it.
			mgr.rootFlg = false;
			Invoke("correct",1.0f);
		}
		return;
	}

	void correct(){
		// DOOR3 is also read by Can423Mgr, Can42Mgr and Can4Mgr to show the opened door.
		PlayerPrefs.SetInt("DOOR3",1);
		mgr.playSE(3);
		marks.gameObject.SetActive(false);
		roomBtn.gameObject.SetActive(true);
		image1.gameObject.SetActive(false);
		image2.gameObject.SetActive(true);
		mgr.rootFlg = true;
	}
}
