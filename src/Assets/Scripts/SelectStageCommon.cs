/*
 * Builds the stage-selection screen from the save data and the stage titles, and turns button
 * presses into scene changes. Start walks the twenty-one stage buttons in order, pairing index i
 * with stage number i+1 and with stage_title_list[i]. It sets each button's visibility,
 * interactability, sprite and label from that stage's progress flag. A stage press records the
 * chosen number on the shared MyAppCommon and starts the fade-out animation. The scroll buttons
 * play canvas animations, and the back button loads the home scene. nowFade is set by the first
 * stage press and blocks every later press on this screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using UnityEngine.SceneManagement;

// [ステージ選択の共通な処理を担う]
public class SelectStageCommon : MonoBehaviour {
    // ステージ一覧
    public GameObject stage1;
    public GameObject stage2;
    public GameObject stage3;
    public GameObject stage4;
    public GameObject stage5;
    public GameObject stage6;
    public GameObject stage7;
    public GameObject stage8;
    public GameObject stage9;
    public GameObject stage10;
    public GameObject stage11;
    public GameObject stage12;
    public GameObject stage13;
    public GameObject stage14;
    public GameObject stage15;
    public GameObject stage16;
    public GameObject stage17;
    public GameObject stage18;
    public GameObject stage19;
    public GameObject stage20;
    public GameObject stage21;

    // ボタンCanvas
    public GameObject btnCanvas;

    // フェイドビュー
    public GameObject fadeView;

    // フェイド中フラグ
    private bool nowFade;

    // セーブデータ管理クラス
    private EventSaveDataManager eventSaveDataManager;
    // MyAppCommonクラス
    private MyAppCommon myAppCommon;

    // Use this for initialization
    void Start() {
        // Start relies on MyAppCommon having already run Awake, which is where m_instance is set.
        myAppCommon = MyAppCommon.m_instance;
		myAppCommon.myAudioPlayManager.playBackMusic(1);
		// フェイド中フラグ初期化
        nowFade = false;

        //　スプライトシートの読み込み
        Sprite[] all_sprites = Resources.LoadAll<Sprite>("Sprite/SystemSpriteAtlas");

        // セーブデータ管理クラス取得
        eventSaveDataManager = myAppCommon.eventSaveDataManager;

        // ステージ一覧取得
        List<string> stage_title_list = myAppCommon.xmlDataManager.stage_title_list;

        // ステージ群の中身を調べる
        List<GameObject> stage_list = new List<GameObject>{stage1, stage2, stage3, stage4, stage5, stage6, stage7, stage8, stage9, stage10, stage11, stage12, stage13, stage14, stage15, stage16, stage17, stage18, stage19, stage20, stage21};
        // The list order defines the numbering: stage1 at index 0 is stage number 1 and shows
        // stage_title_list[0], so the title list needs at least twenty-one entries.
        for (int i = 0; i < stage_list.Count; i++) {
            GameObject stage = stage_list[i];
            int stage_no = i + 1;
            // Flag 0 hides or locks the button, while flags 1 and 2 enable it with different
            // sprites. Any other non-zero value enables the button but leaves its sprite
            // unchanged.
            int stage_flag = eventSaveDataManager.getStageFlag(stage_no);
            // テキスト取得
            GameObject mesTextObj = stage.transform.FindChild("Text").gameObject;
            Text mesTextTxt = mesTextObj.GetComponent<Text>();
            // テキスト設定
            mesTextTxt.text = stage_title_list[i];
            // 進行フラグが0
            if (stage_flag == 0) {
                // ３Ｆだったら
                if (stage_no == 3 || stage_no == 6 || stage_no == 9 || stage_no == 12 || stage_no == 15 || stage_no == 18) {
                    // 非アクティブにする
                    stage.SetActive(false);
                }
                // それ以外
                else {
                    // アクティブにする
                    stage.SetActive(true);
                    // ボタン取得
                    Button btn = stage.GetComponent<Button>();
                    // ボタンをふせる
                    btn.interactable = false;
                    // スプライト取得（場合分け）
                    string spriteName = "selback1_3";
                    // Locked stages other than 3, 6, 9, 12, 15 and 18 stay visible but
                    // non-interactive, with the selback1_3 sprite. Those six are hidden entirely
                    // until their flag is non-zero.
                    Sprite btnSpr = System.Array.Find<Sprite>(all_sprites, (sprite) => sprite.name.Equals(spriteName));
                    // イメージ取得
                    Image btnImg = stage.GetComponent<Image>();
                    // スプライト設定
                    btnImg.sprite = btnSpr;
                    // 不明にする
                    mesTextTxt.text = "????";
                }
            }
            // 進行フラグが1以上
            else {
                // アクティブにする
                stage.SetActive(true);
                // ボタン取得
                Button btn = stage.GetComponent<Button>();
                // ボタンを有効にする
                btn.interactable = true;
                // 進行フラグが1
                if (stage_flag == 1) {
                    // ３Ｆだったら
                    if (stage_no == 3 || stage_no == 6 || stage_no == 9 || stage_no == 12 || stage_no == 15 || stage_no == 18) {
                        // スプライト取得（場合分け）
                        string spriteName = "selback2_2";
                        // Stages 3, 6, 9, 12, 15 and 18 use the selback2 sprite family and the
                        // rest use selback1. Flag 1 picks the _2 variant and flag 2 the plain
                        // name; for example, stage 6 with flag 2 gets selback2 and stage 4 with
                        // flag 1 gets selback1_2.
                        Sprite btnSpr = System.Array.Find<Sprite>(all_sprites, (sprite) => sprite.name.Equals(spriteName));
                        // イメージ取得
                        Image btnImg = stage.GetComponent<Image>();
                        // スプライト設定
                        btnImg.sprite = btnSpr;
                    }
                    // それ以外
                    else {
                        // スプライト取得（場合分け）
                        string spriteName = "selback1_2";
                        Sprite btnSpr = System.Array.Find<Sprite>(all_sprites, (sprite) => sprite.name.Equals(spriteName));
                        // イメージ取得
                        Image btnImg = stage.GetComponent<Image>();
                        // スプライト設定
                        btnImg.sprite = btnSpr;
                    }
                }
                // 進行フラグが2
                else if (stage_flag == 2) {
                    // ３Ｆだったら
                    if (stage_no == 3 || stage_no == 6 || stage_no == 9 || stage_no == 12 || stage_no == 15 || stage_no == 18) {
                        // スプライト取得（場合分け）
                        string spriteName = "selback2";
                        Sprite btnSpr = System.Array.Find<Sprite>(all_sprites, (sprite) => sprite.name.Equals(spriteName));
                        // イメージ取得
                        Image btnImg = stage.GetComponent<Image>();
                        // スプライト設定
                        btnImg.sprite = btnSpr;
                    }
                    // それ以外
                    else {
                        // スプライト取得（場合分け）
                        string spriteName = "selback1";
                        Sprite btnSpr = System.Array.Find<Sprite>(all_sprites, (sprite) => sprite.name.Equals(spriteName));
                        // イメージ取得
                        Image btnImg = stage.GetComponent<Image>();
                        // スプライト設定
                        btnImg.sprite = btnSpr;
                    }
                }
            }
            // 21以上を非アクティブ
            if (stage_no > 20) {
                // This check runs after the flag branches, so stage 21, the only number above 20,
                // ends up hidden whatever its flag.
                stage.SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update() {
    }

    // [ステージボタン押下]
    // ステージ番号
    public void onStageBtn(int stage_no) {
        // フェイド中ではない場合
        if (!nowFade) {
            // フェイド中フラグを切り替え
            nowFade = true;
            // ステージ番号
            myAppCommon.selectStageNo = stage_no;
			// 背景音を止める
			myAppCommon.myAudioPlayManager.stopBackMusic();
			// 再生
			myAppCommon.myAudioPlayManager.playMenuSe(2);
            // フレードアウトさせる
            Animator fadeDisp = fadeView.GetComponent<Animator>();
            // No scene is loaded here. SelectStageFadeView.endFadeIn later reads selectStageNo,
            // sending stage 1 to the story scene with storyTextNo 1 and any other stage to
            // GameScene.
            fadeDisp.Play("fadeOut");
        }
    }
    // [↓ボタン押下]
    public void onDownBtn() {
        // フェイド中ではない場合
        if (!nowFade) {
            // [SE]再生
            myAppCommon.myAudioPlayManager.playMenuSe(6);
            // ↓→↑
            Animator anim = btnCanvas.GetComponent<Animator>();
            // The scroll handlers only check nowFade and never set it, so scrolling can be
            // repeated freely until a stage is chosen.
            anim.Play("scrollAct1");

        }
    }
    // [↑ボタン押下]
    public void onUpBtn() {
        // フェイド中ではない場合
        if (!nowFade) {
            // [SE]再生
            myAppCommon.myAudioPlayManager.playMenuSe(6);
            // ↓→↑
            Animator anim = btnCanvas.GetComponent<Animator>();
            anim.Play("scrollAct2");
        }
    }
    // [戻るボタン押下]
    public void onBackBtn1() {
        // フェイド中ではない場合
        if (!nowFade) {
			// [SE]再生
			myAppCommon.myAudioPlayManager.playMenuSe(2);
			// HOMEシーンに移動する
            SceneManager.LoadScene("HomeScene");
        }
    }
}
