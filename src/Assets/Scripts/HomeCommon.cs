/*
 * Runs the home menu. Awake registers and starts an interstitial ad spot, and Start plays
 * background track 1 through the shared audio manager and shows the ad. Each button plays menu
 * sound 2 and then loads a scene, except onBtn2, which starts a fade animation instead.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HomeCommon : MonoBehaviour
{
    private MyAudioPlayManager myAudioPlayManager;
    public GameObject startBtn;
    public GameObject loadBtn;
    public GameObject fadeView;

    private const String IMOBILE_INTERSTITIAL_PID = "YOUR_PUBLISHER_ID";
    private const String IMOBILE_INTERSTITIAL_MID = "YOUR_MEDIA_ID";
    private const String IMOBILE_INTERSTITIAL_SID = "YOUR_SPOT_ID";

    void Awake()
    {
        // This runs in Awake so the spot is registered and started before Start calls show for it.
        IMobileSdkAdsUnityPlugin.registerFullScreen(IMOBILE_INTERSTITIAL_PID, IMOBILE_INTERSTITIAL_MID, IMOBILE_INTERSTITIAL_SID);

        // プラグインにGameObjectを登録する。
        // プラグインから発生するメッセージはここに注いだGameObjectのメソッドが呼ばれます。
        IMobileSdkAdsUnityPlugin.addObserver(this.gameObject.name);
        // start処理が呼ばれたらプラグインを開始します。広告はスポットごとに取得されます。
        IMobileSdkAdsUnityPlugin.start(IMOBILE_INTERSTITIAL_SID);
    }


    // Use this for initialization
    void Start()
    {


        MyAppCommon myAppCommon = MyAppCommon.m_instance;

        myAudioPlayManager = myAppCommon.myAudioPlayManager;

        // playBackMusic ignores a number that is already playing, so coming back here with track 1
        // on does not restart it.
        myAudioPlayManager.playBackMusic(1);


        IMobileSdkAdsUnityPlugin.show(IMOBILE_INTERSTITIAL_SID);

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void onBtn1()
    {
        myAudioPlayManager.playMenuSe(2);
        SceneManager.LoadScene("SelectStageScene");
    }

    public void onBtn2()
    {
        myAudioPlayManager.playMenuSe(2);
        // No scene is loaded here; what follows depends on the fadeOut animation on fadeView.
        Animator fadeDisp = fadeView.GetComponent<Animator>();
        fadeDisp.Play("fadeOut");
    }

    public void onBtn3()
    {
        myAudioPlayManager.playMenuSe(2);
        SceneManager.LoadScene("HelpScene");
    }

    public void onBtn4()
    {
        myAudioPlayManager.playMenuSe(2);
        SceneManager.LoadScene("InfoScene");
    }

    public void onBtn5()
    {
        myAudioPlayManager.playMenuSe(2);
        SceneManager.LoadScene("AnswerScene");
    }


}
