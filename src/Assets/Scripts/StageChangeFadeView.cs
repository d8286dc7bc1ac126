using UnityEngine;

// [ステージ変更演出のフェイドビューの処理を担う]
public class StageChangeFadeView : MonoBehaviour {
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    // [フェイドイン終了後に呼ばれる処理]
    void endFadeIn() {
		// タッチ許可
		GameObject stageChangeView = this.gameObject.transform.parent.gameObject;
		// This object must be a direct child of the object holding StageChangeCommon.
		StageChangeCommon stageChangeCommon = stageChangeView.GetComponent<StageChangeCommon>();
		stageChangeCommon.touchFlag = true;
    }
}
