/*
 * Runs a notebook viewer: a button opens the book, arrows page through roomImages from 0 to
 * pageMax with a sound and a per-page remark, and a close button hides the book and the message.
 * changeAction and index 0 both reset to page 0, with the book closed or open respectively.
 */
using UnityEngine;
using UnityEngine.UI;


public class Can4212Mgr : MonoBehaviour {

public GameMgr mgr;
public Sprite[] roomImages;
public GameObject book;
public Image rImage;
public Button bookButton;
public Button leftButton;
public Button rightButton;
public Button closeButton;
int page = 0;
/// <summary>
/// With pageMax 4, roomImages and messageSet cover five pages, 0 to 4.
/// </summary>
int pageMax = 4;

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
		page = 0;
		book.gameObject.SetActive (false);
		bookButton.gameObject.SetActive (true);
		rImage.sprite = roomImages[0];
		leftButton.gameObject.SetActive (false);
		rightButton.gameObject.SetActive (true);
		return;
	}

	public void pushEvent(int index){
		// Opening always restarts at page 0, and because 0 is neither 1 nor 2 the paging branches
		// below do not run on the same press.
		if (index == 0) {
			bookButton.gameObject.SetActive (false);
			book.gameObject.SetActive (true);
			page = 0;
			rImage.sprite = roomImages [0];
			leftButton.gameObject.SetActive (false);
			rightButton.gameObject.SetActive (true);
		}
		if (index == 1 && page != pageMax) {
			mgr.playSE(10);
			page++;
			rImage.sprite = roomImages[page];
			if (page == pageMax) {
				rightButton.gameObject.SetActive (false);
			} else {
				rightButton.gameObject.SetActive (true);
			}
			leftButton.gameObject.SetActive (true);
			messageSet ();
		} else if (index == 2 && page != 0) {
			mgr.playSE(10);
			page--;
			rImage.sprite = roomImages[page];
			if (page == 0) {
				leftButton.gameObject.SetActive (false);
			} else {
				leftButton.gameObject.SetActive (true);
			}
			rightButton.gameObject.SetActive (true);
			messageSet ();
		} else if (index == 3) {
			book.gameObject.SetActive (false);
			bookButton.gameObject.SetActive (true);
			// Hides any page remark that messageSet left on screen.
			mgr.messageText.gameObject.SetActive(false);
		}
		return;
	}

	void messageSet(){
		// A page outside 0–4 would pass an empty message.
		string msg = string.Empty;
		if(page == 0){
			msg = "理科のノートか。";
		}else if(page == 1){
			msg = "風呂に塩いっぱい入れれば浮くってことか。";
		}else if(page == 2){
			msg = "懐かしいな。赤枠が重要なのかな？";
		}else if(page == 3){
			msg = "なにか見つけたのか。";
		}else if(page == 4){
			msg = "全部・・・こいつ馬鹿なのか？";
		}

		mgr.showMessage (msg);
	}
}
