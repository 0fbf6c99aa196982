/*
 * Swaps between two images by whether the hammer value is nonzero, the same test Can42211Mgr uses
 * for its taken view, and pushEvent does nothing.
 */
using UnityEngine;
using UnityEngine.UI;


public class Can4221Mgr : MonoBehaviour {

public GameMgr mgr;
public Image image1;
public Image image2;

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
		if(mgr.itemDic["hammer"] != 0){
			image1.gameObject.SetActive(false);
			image2.gameObject.SetActive(true);
		}else{
			image1.gameObject.SetActive(true);
			image2.gameObject.SetActive(false);
		}
		return;
	}

	public void pushEvent(int index){
		return;
	}
}
