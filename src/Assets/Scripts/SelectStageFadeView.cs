using UnityEngine;

using UnityEngine.SceneManagement;

// [ステージ選択のフェイドビューの処理を担う]
public class SelectStageFadeView : MonoBehaviour {
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    // [フェイドイン終了後に呼ばれる処理]
    void endFadeIn() {
        // MyAppCommonクラス取得
        MyAppCommon myAppCommon = MyAppCommon.m_instance;
        // ステージ1
        if (myAppCommon.selectStageNo == 1) {
            // ストーリー文章番号
            myAppCommon.storyTextNo = 1;
            // ストーリー文章シーンに移動する
            SceneManager.LoadScene("StoryTextScene");
        }
        // ステージ2以上
        else {
            // ゲームシーンに移動する
            SceneManager.LoadScene("GameScene");
        }
    }
}
