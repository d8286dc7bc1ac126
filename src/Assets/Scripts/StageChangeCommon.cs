/*
 * Shows the stage-change card for GameCommon.nextMapNo. It attaches the UI camera to its canvas,
 * writes that stage's title, stops the background music and picks a picture animation from the map
 * number. Taps are ignored until touchFlag becomes true, which StageChangeFadeView.endFadeIn sets.
 * The next tap then calls setNextStage on GameCommon and destroys this view.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

// [ステージ変更演出の処理を担う]
public class StageChangeCommon : MonoBehaviour {
    public GameObject myCanvasOwner;
    public GameObject mesText;
    public bool touchFlag;
    public GameObject imgSprite;

    // Use this for initialization
    void Start() {
		GameCommon gameCommon = GameCommon.m_instance;
		// カメラを後からあてる必要がある
		Canvas canvas = myCanvasOwner.GetComponent<Canvas>();
		canvas.worldCamera = gameCommon.uiCamera.GetComponent<Camera>();
        // メッセージ
        MyAppCommon myAppCommon = MyAppCommon.m_instance;
		List<string> stage_title_list = myAppCommon.xmlDataManager.stage_title_list;
		Text textTxt = mesText.GetComponent<Text>();
		// nextMapNo counts from 1, so map 5 shows stage_title_list[4].
		textTxt.text = stage_title_list[gameCommon.nextMapNo -1];
		// 操作不可
		touchFlag = false;
		
		myAppCommon.myAudioPlayManager.stopBackMusic();
		Animator anim = imgSprite.GetComponent<Animator>();
		int image_no = gameCommon.nextMapNo;
		// A map number that matches no branch, such as 21, plays no picture animation.
		if (image_no == 1 || image_no == 2 || image_no == 4 || image_no == 5) {
			anim.Play("cImageAct1");
		} else if (image_no == 7 || image_no == 8 || image_no == 10 || image_no == 11) {
			anim.Play("cImageAct3");
		} else if (image_no == 13 || image_no == 14) {
			anim.Play("cImageAct4");
		} else if (image_no == 16 || image_no == 17 || image_no == 19) {
			anim.Play("cImageAct5");
		} else if (image_no == 20) {
			anim.Play("cImageAct6");
		} else if (image_no == 3 || image_no == 6  || image_no == 9 || image_no == 12 || image_no == 15 || image_no == 18) {
			anim.Play("cImageAct7");
		}
    }

    // Update is called once per frame
    void Update() {
    }

    // [画面タッチ]
    public void onTouchBack() {
        // フェイドイン処理が終わってる場合
        if (touchFlag) {
			GameCommon gameCommon = GameCommon.m_instance;
			gameCommon.setNextStage();
			Destroy(gameObject);
        }
    }
}
