/*
 * Types out the story text chosen by MyAppCommon.storyTextNo one character at a time, then moves
 * to the next scene when the pages run out. Start resets the counters and loads the first page
 * through mesChange. Update adds one character every second frame until the page is complete, then
 * sets mesDispFlag. onTouchBack, which StoryTextSceneBack calls on a mouse press, turns the page
 * only once mesDispFlag is set. After the last page it loads GameScene for story 1, NormalEndScene
 * for story 2, and GameScene with stage 21 for story 3.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

// [ストーリー文章シーンの共通な処理を担う]
public class StoryTextSceneCommon : MonoBehaviour {
    // メッセージインデックス
    private int mesIndex;
    // メッセージ文字表示フラグ
    private bool mesDispFlag;

    // 次の文字を表示する時間
    private int nextTime;
    // 更新時に表示するメッセージ文字列の長さ
    private int mesLength;
    // 表示する文字列
    private string dispMessage;
    // テキスト
    private Text mesBox;

	// ストーリー文章一覧
	private List<List<string>> story_text_list;

    // [UI]
    // ゲーム開始メッセージ
    public GameObject mesText;

    // Use this for initialization
    void Start() {
        // ストーリー文章一覧取得
        MyAppCommon myAppCommon = MyAppCommon.m_instance;
		story_text_list = myAppCommon.xmlDataManager.story_text_list;


		// Only story number 2 starts background music here; stories 1 and 3 leave the audio as it
		// is.
		if (myAppCommon.storyTextNo == 1) {
		} else if (myAppCommon.storyTextNo == 2) {
			myAppCommon.myAudioPlayManager.playBackMusic(1);
		} else if (myAppCommon.storyTextNo == 3) {
		}

        mesIndex = 0;
        mesDispFlag = false;
        nextTime = 0;
        mesLength = 0;

        // テキスト取得
        mesBox = mesText.GetComponent<Text>();
        mesBox.text = string.Empty;
        // 表示メッセージ取得
        mesChange();
    }

    // １フレーム毎の処理
    void Update() {
        // メッセージ文字表示フラグが表示中ではない場合
        if (!mesDispFlag) {
            // 待機時間を進める
            nextTime++;
            // 待機時間が一定値を超えた場合
            if (nextTime == 2) {
                // 待機時間初期化
                nextTime = 0;
                // メッセージ文字の長さが一定値に達していない場合
                if (mesLength < dispMessage.Length) {
                    // メッセージ文字の長さ加算
                    mesLength++;
                    // メッセージのSubstring
                    mesBox.text = dispMessage.Substring(0, mesLength);
                }
                // 一定値に達した場合
                else {
                    // メッセージ文字の長さ初期化
                    mesLength = 0;
                    // メッセージ文字表示フラグ表示中に切り替え
                    mesDispFlag = true;
                }
            }
        }
    }

    // [次のメッセージを表示する]
    // 戻り値 falseの場合はメッセージ終了
    private bool mesChange() {
        // インターフェース取得
        MyAppCommon myAppCommon = MyAppCommon.m_instance;
        // 表示メッセージリスト
        List<string> mes_list = null;
        // Story numbers 1 to 3 select story_text_list entries 0 to 2.
        if (myAppCommon.storyTextNo == 1) {
            mes_list = story_text_list[0];
        } else if (myAppCommon.storyTextNo == 2) {
            mes_list = story_text_list[1];
        } else if (myAppCommon.storyTextNo == 3) {
            mes_list = story_text_list[2];
        }
        // インデックスより大きい場合
        if (mes_list.Count > mesIndex) {
            // 表示メッセージ
            dispMessage = mes_list[mesIndex];
            // メッセージ文字表示フラグ非表示
            mesDispFlag = false;
            // 続きのメッセージあり
            return true;
        }
        // After the last page, dispMessage and mesDispFlag keep their old values, so the finished
        // page stays on screen while the caller changes scene.
        return false;
    }

    // [画面押下]
    public void onTouchBack() {
        // メッセージ文字全表示済みの場合
        if (mesDispFlag) {
            // mesIndex is advanced before mesChange so that mesChange reads the next page. For
            // example, with three pages, the touch after page index 2 makes the index 3, mesChange
            // returns false and the scene changes.
            MyAppCommon myAppCommon = MyAppCommon.m_instance;
            // ページ終了
            mesIndex ++;
            // ページ表示
            bool flag = mesChange();
            // メッセージ終了の場合
            if (!flag) {
                // ストーリー文章番号が1の場合
                if (myAppCommon.storyTextNo == 1) {
                    // コンテンツを起動する処理
                    SceneManager.LoadScene("GameScene");
                }
                // ストーリー文章番号が2の場合
                else if (myAppCommon.storyTextNo == 2) {
                    // ノーマルエンドシーンに移動する
                    SceneManager.LoadScene("NormalEndScene");
                }
                // ストーリー文章番号が3の場合
                else if (myAppCommon.storyTextNo == 3) {
                    // ゲームシーンに移動する
                    myAppCommon.selectStageNo = 21;
                    // Story 3 stores stage 21 as the selected stage before GameScene is loaded.
                    SceneManager.LoadScene("GameScene");
                }
            }
        }
    }
}
