using UnityEngine;

// [ストーリー文章シーンの背景クラス]
public class StoryTextSceneBack : MonoBehaviour {
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    // [マウスを押したときに呼ばれる]
    void OnMouseDown() {
        // ストーリー文章シーンの共通クラス取得
        GameObject storyView = this.gameObject.transform.parent.gameObject;
        // OnMouseDown needs a Collider on this object, and the parent must hold
        // StoryTextSceneCommon.
        StoryTextSceneCommon storyTextSceneCommon = storyView.GetComponent<StoryTextSceneCommon>();
        // 押下時の処理
        storyTextSceneCommon.onTouchBack();
    }
}
