/*
 * Shows a sink whose contents depend on the saved WATER flag and on item values in mgr.itemDic.
 * Before the water flag is set, only initButton is visible. Afterwards, a floating spade stays
 * visible until it is taken, and the heart stays sunk behind a salt button until salt is used.
 * Using salt blocks input for one second, and then action1 raises the heart so it can be
 * collected. changeAction rebuilds all visibility from the saved state, and setRoomInfo calls it
 * on entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class Can23Mgr : MonoBehaviour {
	public GameMgr mgr;
	public Image water;
	public Image spade;
	public Image heart1;
	public Image heart2;
	public Button sButton;
	public Button hButton;
	public Button saltButton;
	public Button initButton;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	//入室時に部屋情報を読み込む
	public void setRoomInfo () {
		changeAction();
	}
	//ヒントボタンが押された際に反応する処理
	public void changeAction () {
		if(PlayerPrefs.GetInt("WATER")==1){
			water.gameObject.SetActive(true);
			initButton.gameObject.SetActive(false);
			// A spade value of 0 means it has not been collected yet.
			if(mgr.itemDic["spade"]==0){
				spade.gameObject.SetActive(true);
				sButton.gameObject.SetActive(true);
				mgr.showMessage("お、ひとつ浮いてる。");
			}else{
				spade.gameObject.SetActive(false);
				sButton.gameObject.SetActive(false);
			}
			if(mgr.hintMode==1){
				mgr.hintBtns[6].gameObject.SetActive(true);
				mgr.hintBtns[7].gameObject.SetActive(true);
			}else{
				mgr.hintBtns[6].gameObject.SetActive(false);
				mgr.hintBtns[7].gameObject.SetActive(false);
			}
			// A salt value of 2 means the salt has been used, so the heart floats (heart1) instead
			// of lying sunk (heart2).
			if(mgr.itemDic["salt"]==2){
				saltButton.gameObject.SetActive(false);
				heart2.gameObject.SetActive(false);
				if(mgr.itemDic["heart"]==0){
					heart1.gameObject.SetActive(true);
					hButton.gameObject.SetActive(true);
				}else{
					heart1.gameObject.SetActive(false);
					hButton.gameObject.SetActive(false);
				}
			}else{
				heart1.gameObject.SetActive(false);
				heart2.gameObject.SetActive(true);
				hButton.gameObject.SetActive(false);
				saltButton.gameObject.SetActive(true);
			}
		}else{
			water.gameObject.SetActive(false);
			spade.gameObject.SetActive(false);
			sButton.gameObject.SetActive(false);
			heart1.gameObject.SetActive(false);
			heart2.gameObject.SetActive(false);
			hButton.gameObject.SetActive(false);
			saltButton.gameObject.SetActive(false);
			initButton.gameObject.SetActive(true);
		}
	}
	//オブジェクトクリック時に反応する処理
	public void pushEvent (int index) {
		// Index 1 is the spade, 2 the salt spot, 3 the floating heart, and 4 and 5 only show
		// messages.
		if(index == 1){
			mgr.updateValue("spade",1);
			spade.gameObject.SetActive(false);
			sButton.gameObject.SetActive(false);
		}else if(index == 2){
			if(mgr.isSelected("salt")){
				mgr.playSE(19);
				mgr.updateValue("salt",2);
				saltButton.gameObject.SetActive(false);
				// Input is blocked until action1 runs one second later and restores it.
				mgr.rootFlg = false;
				Invoke("action1",1);
			}else{
				mgr.showMessage("もうひとつはまだ沈んでいるのか。");
			}
		}else if(index == 3){
			mgr.updateValue("heart",1);
			heart1.gameObject.SetActive(false);
			hButton.gameObject.SetActive(false);
		}else if(index == 4){
			mgr.showMessage("シンクの底が深くて手が届かない。");
		}else if(index == 5){
			mgr.showMessage("ひねっても水は出ないようだ。");
		}
	}
	public void action1(){
		mgr.stopSE(19);
		heart1.gameObject.SetActive(true);
		heart2.gameObject.SetActive(false);
		hButton.gameObject.SetActive(true);
		mgr.rootFlg = true;
		mgr.showMessage("塩分濃度が高くなって浮いたのか。");
	}
}
