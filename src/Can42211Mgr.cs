/*
 * Offers a hammer pickup: setRoomInfo shows the taken view once the hammer value is nonzero, and
 * pushEvent switches to that view and sets the value to 1.
 */
using UnityEngine;
using UnityEngine.UI;


public class Can42211Mgr : MonoBehaviour {

public GameMgr mgr;
public Image image1;
public Image image2;
public Button hButton;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void setRoomInfo(){
		if(mgr.itemDic["hammer"] != 0){
			image1.gameObject.SetActive(false);
			image2.gameObject.SetActive(true);
			hButton.gameObject.SetActive(false);
		}else{
			image1.gameObject.SetActive(true);
			image2.gameObject.SetActive(false);
			hButton.gameObject.SetActive(true);
		}
		return;
	}

	public void pushEvent(int index){
		// These three lines match the nonzero branch of setRoomInfo, so a revisit looks the same.
		hButton.gameObject.SetActive (false);
		image1.gameObject.SetActive(false);
		image2.gameObject.SetActive(true);

		mgr.updateValue ("hammer", 1);
		return;
	}
}
