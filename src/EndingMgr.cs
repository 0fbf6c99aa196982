/*
 * Plays the ending sequence and handles its buttons. Start hides the button, requests an
 * interstitial ad, makes every end text transparent and after 3 s calls upMessage to slide the
 * heading up. Complete3 then starts five staggered iTween fades, each driving one textAlpha
 * method, and the last one chains to Complete4 and last, which start the music and show the
 * button. Closing a shown ad triggers HandleAdClosed, which loads a fresh one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//追加
using GoogleMobileAds.Api;
using System;

public class EndingMgr : MonoBehaviour {
	private AudioSource seClick;
	private AudioSource seBgm;
	public Text[] endText;
	public GameObject endBtn;
	public Text congraturations;
	private int status;

	//広告表示----------------------------------
	public string Android_Interstitial;
	public string ios_Interstitial;
	private InterstitialAd interstitial;
	private AdRequest request;
	private bool is_close_interstitial;
	//---------------------------------------------

	// Use this for initialization
	void Start () {
		// Needs at least two AudioSource components; the first in component order plays clicks and
		// the second plays the music.
		AudioSource[] tAudio = GetComponents<AudioSource> ();
		seClick = tAudio [0];
		seBgm = tAudio [1];
		status = 0;

		endBtn.gameObject.SetActive (false);

		//広告設定
		Android_Interstitial = "ANDROID_INTERSTITIAL_AD_UNIT_ID";
		ios_Interstitial = "IOS_INTERSTITIAL_AD_UNIT_ID";
		RequestInterstitial();	

		//透明度0にして表示しておく
		for (int i = 0; i < endText.Length; i++) {
			endText [i].gameObject.SetActive (true);
			// The texts are active but at alpha 0, so the fades start from invisible. The
			// textAlpha methods use indexes 0 to 4, so endText needs at least five entries.
			endText[i].gameObject.GetComponent<Text> ().color = new Color (1f, 1f, 1f, 0f);
		}

		Invoke ("upMessage", 3f);
	}

	public void upMessage(){
		// Moves the heading to local y 330 over 2 s, and Complete3 is scheduled to match.
		iTween.MoveTo (congraturations.gameObject, iTween.Hash ("y", 330f, "time", 2f, "islocal", true));
		Invoke ("Complete3", 2f);
	}

	public void Complete3(){
		// Each fade lasts 2 s and the delays 1, 3.5, 6, 8.5 and 11 s start one every 2.5 s, so the
		// last fade ends 13 s after Complete3.
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", 2f, "delay", 1f,
			"onupdate", "textAlpha3"));
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", 2f, "delay", 3.5f,
			"onupdate", "textAlpha4"));
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", 2f, "delay", 6f,
			"onupdate", "textAlpha5"));
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", 2f, "delay", 8.5f,
			"onupdate", "textAlpha6"));
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", 2f, "delay", 11f,
			"onupdate", "textAlpha7", "oncomplete","Complete4"));
	}

	//このプロジェクトの広告読み込み
	public void RequestInterstitial()
	{
		string adUnitId = Android_Interstitial;

		// This flag is true only on calls from HandleAdClosed, so the old ad is destroyed before
		// it is replaced.
		if (is_close_interstitial) {
			interstitial.Destroy();
		}

		this.interstitial = new InterstitialAd(adUnitId);
		this.request = new AdRequest.Builder().Build();
		this.interstitial.LoadAd(this.request);

		// The handler is attached to each new ad, so every closed ad leads to another load.
		this.interstitial.AdClosed += HandleAdClosed; // 閉じた際のイベントハンドラを登録

		is_close_interstitial = false;
	}

	//このプロジェクトの広告が終わったイベント
	private void HandleAdClosed(object sender, System.EventArgs e)
	{
		this.is_close_interstitial = true;
		RequestInterstitial ();
	}

	public void Complete4(){
		Invoke ("last", 0.5f);
	}

	private void last(){
		seBgm.Play ();
		endBtn.gameObject.SetActive (true);
	}

	/// <summary>
	/// Index 3 shows the ad only once it has loaded. Any index other than 0 to 3 only plays the
	/// click.
	/// </summary>
	public void pushBtn(int index){
		seClick.PlayOneShot (seClick.clip);

		if (index == 0) {
			string url = "market://details?id=jp.example.apps.escape.toilet2";
			Application.OpenURL(url);
		}else if (index == 1) {
			Application.OpenURL ("http://escapegames.example/EscapeRoom/EscapeSeries.html");
		}else if (index == 2) {
			SceneManager.LoadScene ("TitleScene");
		}else if (index == 3) {
			if (interstitial.IsLoaded ()) {
				interstitial.Show();
			}
		}
	}

	/// <summary>
	/// iTween calls this on each update with the tweened value from 0 to 1.
	/// </summary>
	private void textAlpha3(float alpha) {
		// テキストフェード処理
		endText[0].gameObject.GetComponent<Text>().color = new Color(1f,1f,1f,alpha);
	}
	private void textAlpha4(float alpha) {
		// テキストフェード処理
		endText[1].gameObject.GetComponent<Text>().color = new Color(1f,1f,1f,alpha);
	}
	private void textAlpha5(float alpha) {
		// テキストフェード処理
		endText[2].gameObject.GetComponent<Text>().color = new Color(1f,1f,1f,alpha);
	}
	private void textAlpha6(float alpha) {
		// テキストフェード処理
		endText[3].gameObject.GetComponent<Text>().color = new Color(1f,1f,1f,alpha);
	}
	private void textAlpha7(float alpha) {
		// テキストフェード処理
		endText[4].gameObject.GetComponent<Text>().color = new Color(1f,1f,1f,alpha);
	}
}
