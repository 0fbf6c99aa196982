using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// The game's core: item states, sounds, the message line, the hint buttons and moving between
/// rooms.
/// </summary>
public class GameMgr : MonoBehaviour {
	//アイテムの状態（0:未取得, 1:所持, 2:使用済み）
	public Dictionary<string,int> itemDic;
	//ヒントモード（1:ON）
	public int hintMode;
	public Button[] hintBtns;
	//アニメーション中はfalse、部屋を移動できない
	public bool rootFlg;
	public Text messageText;
	//部屋（0番目が最初の部屋）
	public GameObject[] rooms;
	public GameObject nowRoom;
	private GameObject backRoom;
	private string selectItemName;
	private AudioSource[] seList;
	private static readonly string[] itemNames = {
		"roomKey", "spade", "salt", "heart", "dia", "key", "magnet", "magnetB", "clover", "hammer", "tabako" };

	// Use this for initialization
	void Start () {
		seList = GetComponents<AudioSource> ();
		rootFlg = true;
		hintMode = 0;
		// Item states are saved under their own names, so a restart resumes them.
		itemDic = new Dictionary<string,int> ();
		foreach (string item in itemNames) {
			itemDic[item] = PlayerPrefs.GetInt(item);
		}
		foreach (GameObject room in rooms) {
			room.SetActive(false);
		}
		showRoom(rooms[0]);
	}

	// Update is called once per frame
	void Update () {

	}

	//部屋移動（アニメーション中は移動しない）
	public void moveRoom (GameObject room) {
		if(!rootFlg){
			return;
		}
		showRoom(room);
	}

	//入ってきた部屋に戻る（Can311はrootFlgがfalseのまま呼ぶので確認しない）
	public void showBackRoom () {
		showRoom(backRoom);
	}

	private void showRoom (GameObject room) {
		messageText.gameObject.SetActive(false);
		foreach (Button btn in hintBtns) {
			btn.gameObject.SetActive(false);
		}
		if(nowRoom != null){
			nowRoom.SetActive(false);
		}
		backRoom = nowRoom;
		nowRoom = room;
		room.SetActive(true);
		room.SendMessage("setRoomInfo");
	}

	//ヒントボタン
	public void pushHint () {
		hintMode = hintMode == 1 ? 0 : 1;
		nowRoom.SendMessage("changeAction", SendMessageOptions.DontRequireReceiver);
	}

	//アイテム選択（所持しているものだけ）
	public void selectItem (string item) {
		if(itemDic.ContainsKey(item) && itemDic[item] == 1){
			selectItemName = item;
		}
	}

	public bool isSelected (string item) {
		return item == selectItemName && itemDic[item] == 1;
	}

	public void updateValue (string item, int value) {
		itemDic[item] = value;
		PlayerPrefs.SetInt(item, value);
	}

	public void playSE (int index) {
		seList[index].Play();
	}

	public void stopSE (int index) {
		seList[index].Stop();
	}

	public void showMessage (string msg) {
		messageText.text = msg;
		messageText.gameObject.SetActive(true);
	}

	//脱出成功、エンディングへ
	public void endAnimation () {
		SceneManager.LoadScene("EndingScene");
	}
}
