/*
 * Runs a room with a locked door and a five-digit dial lock, moving it through three stages held
 * in kbn (0 before the warning, 1 during the puzzle, 2 unlocked). Using the selected roomKey on
 * button 0 flashes a warning, shakes this object and calls action1 and action2 on timers, which
 * slide a lock panel down and then show the dials. Each dial press advances one digit, and a
 * matching combination stores DOOR_LOCK and slides the panel away through action3 and action4.
 * mgr.rootFlg is false while these timed steps run and true once they finish.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Can21Mgr : MonoBehaviour {
	public GameMgr mgr;
	//ナンバーキー画像
	public Sprite[] numbers;
	public Image[] numberImages;
	/// <summary>
	/// One digit per dial, 0 to 9, index-aligned with numberImages.
	/// </summary>
	private int[] numArray;
	//背景画像
	public Image background;
	public Image backgroundLock;
	//ドア開くボタン
    public Button doorBtn;
	public Sprite[] bgImages;
    public Image[] buttons;
	public GameObject buttonObj;
	public Image warningImage;
	//区分け（0:警告画面前, 1:警告画面, 2:警告画面後）
	private int kbn;
	//揺れる前の位置
	private Vector3 shakePos;

	// Use this for initialization
	void Start () {
		kbn = 0;
		numArray = new int[5];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	//入室時に部屋情報を読み込む
	public void setRoomInfo () {
		// Each entry resets every dial to 0, so digits entered before leaving the room are lost.
		numArray = new int[5];
		for (int i = 0; i < numArray.Length; i++) {
			numberImages[i].sprite = numbers[0];
		}
		// A roomKey value of 2 means the key has been used; the saved DOOR_LOCK flag then decides
		// between stage 2 and stage 1.
		if(mgr.itemDic["roomKey"]==2){
			background.sprite = bgImages[0];
			if(PlayerPrefs.GetInt("DOOR_LOCK")==1){
				doorBtn.gameObject.SetActive(true);
				buttonObj.gameObject.SetActive(false);
				kbn = 2;
			}else{
				doorBtn.gameObject.SetActive(false);
				Vector2 pos = new Vector2(0, 368);
	            // Places the panel directly at the lowered y of 368, the height action1 animates
	            // it to.
	            backgroundLock.GetComponent<RectTransform>().anchoredPosition = pos;
				buttonObj.gameObject.SetActive(true);
				kbn = 1;
			}
		}else{
			buttonObj.gameObject.SetActive(false);
		}
		changeAction();
	}
	//ヒントボタンが押された際に反応する処理
	public void changeAction () {
		// Hint buttons 4 and 5 are shown only during the puzzle stage with hint mode 1.
		if(kbn==1 && mgr.hintMode==1){
			mgr.hintBtns[4].gameObject.SetActive(true);
			mgr.hintBtns[5].gameObject.SetActive(true);
		}else{
			mgr.hintBtns[4].gameObject.SetActive(false);
			mgr.hintBtns[5].gameObject.SetActive(false);
		}
	}
	//オブジェクトクリック時に反応する処理
	public void pushEvent (int index) {
		//ボタン01が押されたら
		if(index == 0){
			if(kbn == 0){
				if(mgr.isSelected("roomKey")){
					mgr.updateValue("roomKey",2);
					background.sprite = bgImages[0];
					mgr.playSE(18);

					warningImage.gameObject.SetActive(true);
					iTween.ValueTo(gameObject,iTween.Hash("from",0f,
                                                    "to", 1f,
                                                    "time", 0.5f,
                                                    "onupdate", "SetValue",
                                                    "looptype", iTween.LoopType.pingPong));
					// The position is saved before shaking so action2 can put the object back
					// after stopping the looping tween.
					shakePos = transform.localPosition;
					iTween.MoveBy (gameObject, iTween.Hash("x", 1.5f, 
													"time", 0.05f, 
													"looptype", iTween.LoopType.pingPong));

					doorBtn.gameObject.SetActive(false);
					mgr.rootFlg = false;
					// action1 starts a 5-second slide one second in, so action2 at 6 seconds runs
					// once it has finished.
					Invoke("action1", 1f);
					Invoke("action2", 6);
					kbn = 1;
					mgr.showMessage("ん？");
				}else{
					mgr.showMessage("鍵がかかっている。");
				}
			}else if(kbn == 2){
				mgr.endAnimation();
			}
		}else{
			//ナンバー変更
			int number = index / 10 - 1;
			Debug.Log(number);
			int num = numArray[number];
			num++;
			// Wraps 9 to 0, so ten presses bring a dial back to its starting digit.
			if(num == 10){
				num = 0;
			}
			numArray[number] = num;
			Image textImg = numberImages[number];
			textImg.sprite = numbers[num];
			//正解であれば解除状態へ
			if(checkAnswer()){
				mgr.playSE(21);
				mgr.hintBtns[4].gameObject.SetActive(false);
				mgr.hintBtns[5].gameObject.SetActive(false);
				PlayerPrefs.SetInt("DOOR_LOCK",1);
				buttonObj.gameObject.SetActive(false);
				mgr.rootFlg = false;
				Invoke("action3",1);
				Invoke("action4",6);
			}else{
				mgr.playSE(2);
			}
		}
	}
	/// <summary>
	/// Joins the five digits into a string without separators and compares it with a fixed
	/// five-digit code.
	/// </summary>
	private bool checkAnswer () {
		string num = string.Format("{0}{1}{2}{3}{4}"
		, numArray[0], numArray[1],numArray[2],numArray[3],numArray[4]);
		Debug.Log(num);
		if(num == "82142"){
			return true;
		}else{
			return false;
		}
	}
	public void action1(){
		mgr.playSE(16);
		Hashtable table = iTween.Hash("y", 368f, 
									"time", 5f, 
									"islocal", true, "easetype", iTween.EaseType.linear);
		iTween.MoveTo(backgroundLock.gameObject, table);
		mgr.showMessage("な、なんだこれは");
	}
	public void action2(){
		mgr.stopSE(16);
		buttonObj.gameObject.SetActive(true);
		// Stops both looping tweens on this object: the alpha pulse and the shake.
		iTween.Stop(gameObject);
		transform.localPosition = shakePos;
		warningImage.gameObject.SetActive(false);
		mgr.rootFlg = true;
		mgr.showMessage("まだここから出れなそうだ。");
		if(mgr.hintMode==1){
			mgr.hintBtns[4].gameObject.SetActive(true);
			mgr.hintBtns[5].gameObject.SetActive(true);
		}
	}
	public void action3(){
		mgr.playSE(15);
		Hashtable table = iTween.Hash("y", 1104f, 
									"time", 5f, 
									"islocal", true, "easetype", iTween.EaseType.linear);
		iTween.MoveTo(backgroundLock.gameObject, table);
	}
	public void action4(){
		mgr.stopSE(15);
		doorBtn.gameObject.SetActive(true);
		kbn = 2;
		mgr.rootFlg = true;
	}
	/// <summary>
	/// Called every frame by the ping-pong ValueTo, fading the warning image's alpha between 0 and
	/// 1 every half second.
	/// </summary>
	private void SetValue(float alpha){
		warningImage.GetComponent<Image>().color = new Color(1, 1, 1, alpha);
	}
}
