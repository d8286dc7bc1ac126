/*
 * Runs one game scene. Awake registers the static instance, takes the chosen stage as the current
 * map and blocks walking until startCountProcess switches the status. checkEvent is the only place
 * map events act: while walking, it looks up event data by map, event number, the event's current
 * count and the hero's direction. It then plays a sound, updates counts, saves clear flags, adds
 * an item or shows a hint, and may move on to the next map or the story. Counts live only in this
 * instance, so they restart empty each time GameScene is loaded.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.SceneManagement;

// [ゲームシーンの共通な処理を担う]
public class GameCommon : MonoBehaviour {
    // シングルトン的に使わせる為に必要
    public static GameCommon m_instance {
        get;
        set;
    }

    // [UI]
    // UIカメラ
    public GameObject uiCamera;
    // アイテムバー
    public ItemBar itemBar;
    // ヒントビュー（プレハブ）
    public GameObject hintView;
    // ステージ変更演出ビュー（プレハブ）
    public GameObject stageChangeView;

    // インゲーム状態
    public int gameStatus;
    // 現在のマップ番号
    public int nowMapNo;
    // 次のマップ番号
    public int nextMapNo;
    // 実行中のイベントデータ
    public MainEventData event_data;

    // イベント番号ごとのイベントカウント
    private Dictionary<int, int> event_count_list;

    // 他のスクリプトが走る前に行われる処理
    void Awake() {
        // Each new GameScene overwrites the static instance; ItemBar and other scripts reach this
        // object through it.
        m_instance = this;
        nowMapNo = MyAppCommon.m_instance.selectStageNo;
        // スタートカウント表示中
        gameStatus = DefinesCommon.STAT_PLAY_OTHERVIEW;
        event_count_list = new Dictionary<int, int>();
    }

    // [ゲームスタートカウント終了]
    public void startCountProcess() {
        gameStatus = DefinesCommon.STAT_PLAY_WALK;
    }

    // [次のステージに移動する]
    public void setNextStage() {
        MyAppCommon.m_instance.selectStageNo = nextMapNo;
        // Reloading GameScene runs Awake again, which copies selectStageNo into nowMapNo, so this
        // assignment is how the next map reaches the new scene.
        SceneManager.LoadScene("GameScene");
    }

    // [マップ上のイベントを調べる]
    // イベント番号、主人公の向き
    public void checkEvent(int event_no, int hero_dir) {
        // 歩ける状態ではない場合
        if (gameStatus != DefinesCommon.STAT_PLAY_WALK) {
            return;
        }
        MyAppCommon myAppCommon = MyAppCommon.m_instance;
        int event_count;
        // An event number that has never been counted leaves event_count at 0, so its first check
        // looks up count 0.
        event_count_list.TryGetValue(event_no, out event_count);
        MainEventData eventData = myAppCommon.mainEventDataManager.getDirDataId(nowMapNo, event_no, event_count, hero_dir);
        // イベントが無い場合
        if (eventData == null) {
            return;
        }
        event_data = eventData;
        // [SE]再生
        myAppCommon.myAudioPlayManager.playSe(event_data.onSe);

        // イベントカウントを進める
        if (event_data.afterFlag) {
            // Later checks of the same event look up data under the new count, so the same spot
            // can react differently next time.
            event_count_list[event_no] = event_data.afterCountNo;
        }
        // 他のイベントのカウントを変える
        if (event_data.changeFlag) {
            for (int i = 0; i < event_data.changeEventArray.Length; i++) {
                // The two string arrays are read in parallel by index. For changeEventArray ["4"]
                // and changeCountArray ["2"], event 4 is looked up with count 2 from then on; a
                // non-numeric entry throws FormatException.
                event_count_list[int.Parse(event_data.changeEventArray[i])] = int.Parse(event_data.changeCountArray[i]);
            }
        }
        // ステージクリア
        EventSaveDataManager eventSaveDataManager = myAppCommon.eventSaveDataManager;
        if (event_data.clearEventFlag) {
            eventSaveDataManager.modStageClearFlag(nowMapNo);
            eventSaveDataManager.modStageAppearFlag(event_data.nextAppearStageNo);
            // The clear and appear flags are saved before any scene change below.
            eventSaveDataManager.saveData();
        }

        // アイテムゲット
        if (event_data.event_status == DefinesCommon.MAIN_EVENT_ITEMGET) {
            itemBar.addItem(myAppCommon.itemNewDataManager.getItemDataId(nowMapNo, event_data.id_no));
        }
        // 全体演出ヒント
        else if (event_data.event_status == DefinesCommon.MAIN_EVENT_SC_HINT) {
            Instantiate(hintView);
        }

        // 次のマップへ
        if (event_data.nextEventFlag) {
            nextMapNo = event_data.nextAppearStageNo;
            // 最後のステージの次
            if (nextMapNo == 21) {
                // 隠しステージを全てクリアしていればストーリー3、それ以外は2
                myAppCommon.storyTextNo = eventSaveDataManager.judgeSecretStageAllClear() ? 3 : 2;
                SceneManager.LoadScene("StoryTextScene");
            } else {
                // Leaving the walk status makes later checkEvent calls and item presses do nothing
                // while the stage change view is shown.
                gameStatus = DefinesCommon.STAT_PLAY_OTHERVIEW;
                Instantiate(stageChangeView);
            }
        }
    }
}
