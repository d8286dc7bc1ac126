using UnityEngine;

// [ゲーム開始時の文字のクラス]
public class StartCountText : MonoBehaviour {
    // 親親
    public GameObject myOwner;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    // [終了したら]
    void endAnime() {
		// Ending the animation acts like a tap, so myOwner must hold a StartCountCommon.
		StartCountCommon startCountCommon = myOwner.GetComponent<StartCountCommon>();
		startCountCommon.onTouchBack();
    }

    // [SE]
    void playSe() {
		MyAppCommon myAppCommon = MyAppCommon.m_instance;
        myAppCommon.myAudioPlayManager.playNameSe("clock02");
    }
}
