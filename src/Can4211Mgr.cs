using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Room with no state of its own; both entry points do nothing.
/// </summary>
public class Can4211Mgr : MonoBehaviour {

public GameMgr mgr;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void setRoomInfo(){
		return;
	}

	public void pushEvent(int index){
		return;
	}
}
