/*
 * Renders four symbol tiles from the saved MARK and ROTATE codes and hints at how close they are
 * to a target pair: changeAction splits each code into digits, picks each tile's sprite from a
 * MARK digit and turns it by an angle retValue derives from both digits.
 */
using UnityEngine;
using UnityEngine.UI;


public class Can42111Mgr : MonoBehaviour {

public GameMgr mgr;
public Image[] mImages;
public Sprite[] markImages;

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

	/// <summary>
	/// Adds a per-mark offset to the rotation digit, and marks outside 0–5 add nothing. Example:
	/// mark 2 with rotate 1 gives 3, so the tile turns to 216 degrees.
	/// </summary>
	int retValue(int mark,int rotate){
		Debug.Log(""+mark+"  "+rotate);
		if(mark==0){
			rotate++;
		}else if(mark==1){
			rotate+=3;
		}else if(mark==2){
			rotate+=2;
		}else if(mark==3){
			rotate+=4;
		}else if(mark==4){
			rotate+=2;
		}else if(mark==5){
			rotate+=0;
		}
		return rotate;
	}

	public void changeAction(){

		int rotateValue = PlayerPrefs.GetInt("ROTATE");
		// A missing key reads as 0, and the split assumes a value of 0–9999: 3201 becomes 3, 2, 0,
		// 1.
		int rotate1 = rotateValue/1000;
		int rotate2 =  (rotateValue - rotate1*1000)/100;
		int rotate3 =  (rotateValue - rotate1*1000-rotate2*100)/10;
		int rotate4 = rotateValue % 10;

		int desMarkValue = PlayerPrefs.GetInt("MARK");

		int desMark1 = desMarkValue/1000;
		int desMark2 =  (desMarkValue - desMark1*1000)/100;
		int desMark3 =  (desMarkValue - desMark1*1000-desMark2*100)/10;
		int desMark4 = desMarkValue % 10;
		Debug.Log("MARK "+desMark4+" "+desMark3+" "+desMark2+" "+desMark1);
		Debug.Log("ROTATE"+rotateValue);
		// Tile 0 takes the units digit and tile 3 the thousands digit, and every MARK digit must
		// index markImages.
		mImages[0].sprite = markImages[desMark4];
		mImages[1].sprite = markImages[desMark3];
		mImages[2].sprite = markImages[desMark2];
		mImages[3].sprite = markImages[desMark1];
		// Angles repeat every 5 steps of 72 degrees, and the 0.01 s time makes the turn near
		// instant.
		iTween.RotateTo(mImages[0].gameObject,iTween.Hash(
			"z",retValue(desMark4,rotate4)*72,
			"time",0.01f)
		);
		iTween.RotateTo(mImages[1].gameObject,iTween.Hash(
			"z",retValue(desMark3,rotate3)*72,
			"time",0.01f)
		);
		iTween.RotateTo(mImages[2].gameObject,iTween.Hash(
			"z",retValue(desMark2,rotate2)*72,
			"time",0.01f)
		);
		iTween.RotateTo(mImages[3].gameObject,iTween.Hash(
			"z",retValue(desMark1,rotate1)*72,
			"time",0.01f)
		);

		if( desMarkValue == 2153 && rotateValue == 3201){
			mgr.showMessage("なるほどね！");
		}else if(desMarkValue == 2153 || rotateValue == 3201){
			mgr.showMessage("なにかおしい感じがしてきた。");
		}else{
			mgr.showMessage("よくわからない模様が並んでいる。");
		}
		return;
	}

	public void pushEvent(int index){
		mgr.showMessage("押しても何も反応がないようだ。");
		return;
	}
}
