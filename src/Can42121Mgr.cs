/*
 * Pages through roomImages with left and right buttons, keeping page within 0 to pageMax and
 * hiding each button at its end of the range, while changeAction resets to page 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class Can42121Mgr : MonoBehaviour {

public GameMgr mgr;
public Sprite[] roomImages;
public Image rImage;
public Button leftButton;
public Button rightButton;
int page = 0;
/// <summary>
/// roomImages needs pageMax + 1 sprites, four here.
/// </summary>
int pageMax = 3;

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
		rImage.sprite = roomImages[0];
		leftButton.gameObject.SetActive (false);
		rightButton.gameObject.SetActive (true);
		return;
	}

	public void pushEvent(int index){
		// Index 1 moves forward and 2 moves back, and presses at either end are ignored.
		if (index == 1 && page != pageMax) {
			page++;
			rImage.sprite = roomImages[page];
			if (page == pageMax) {
				rightButton.gameObject.SetActive (false);
			} else {
				rightButton.gameObject.SetActive (true);
			}
			leftButton.gameObject.SetActive (true);
		} else if (index == 2 && page != 0) {
			page--;
			rImage.sprite = roomImages[page];
			if (page == 0) {
				leftButton.gameObject.SetActive (false);
			} else {
				leftButton.gameObject.SetActive (true);
			}
			rightButton.gameObject.SetActive (true);
		}
		return;
	}
}
