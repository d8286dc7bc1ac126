/*
 * Shows the opening text for the current map and hands control back to GameCommon when dismissed.
 * Maps above 25 show no text. Map 25 and lower maps show stage_time_list[nowMapNo - 1], each with
 * its own animation. onTouchBack, reached by a tap or through StartCountText.endAnime, advances
 * GameCommon's start count and destroys this view.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;


// [ゲーム開始時のカウントの処理を担う]
public class StartCountCommon : MonoBehaviour {
    public GameObject startText;
    // Use this for initialization
    void Start() {
		GameCommon gameCommon = GameCommon.m_instance;
        MyAppCommon myAppCommon = MyAppCommon.m_instance;
		List<string> stage_time_list = myAppCommon.xmlDataManager.stage_time_list;
		// 設定はテキストのみ
		// テキスト
		Text startTextTxt = startText.GetComponent<Text>();
		Animator anim = startText.GetComponent<Animator>();
		// ゲーム途中
		if (gameCommon.nowMapNo > 25) {
			startTextTxt.text = string.Empty;
			anim.Play("dayAnime0");
		}
		// ゲームの途中から
		else if (gameCommon.nowMapNo == 25) {
			startTextTxt.text = stage_time_list[gameCommon.nowMapNo-1];
			anim.Play("dayAnime2");
		}
		// 新しいゲーム
		else {
			startTextTxt.text = stage_time_list[gameCommon.nowMapNo - 1];
			anim.Play("dayAnimeNon");
		}
	}

    // Update is called once per frame
    void Update() {
    }

    // [タッチ]
    public void onTouchBack() {
		GameCommon gameCommon = GameCommon.m_instance;
		// [ゲームスタートカウントを進める]
		gameCommon.startCountProcess();
		Destroy(gameObject);
	}
}
