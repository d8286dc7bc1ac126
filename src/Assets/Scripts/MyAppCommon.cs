/*
 * Keeps one application object alive across scene loads and builds the shared managers that other
 * scripts reach through m_instance. Awake runs before any Start. The first instance stores itself,
 * survives scene changes, and creates and initialises the save-data, main-event, item, audio and
 * XML managers. Any later copy destroys its own game object. Start sets the frame pacing and sets
 * the selected stage to 1. Other scenes read and write selectStageNo, storyTextNo and badEndNo on
 * this shared object.
 */
using UnityEngine;
using System.Xml.Serialization;

// [アプリ全体の共通な処理を担う]
public class MyAppCommon : MonoBehaviour {
	// シングルトン的に使わせる為に必要
	public static MyAppCommon m_instance {
		get;
		set;
	}

    // セーブデータ管理クラス
    public EventSaveDataManager eventSaveDataManager {
        get;
        set;
    }
    // メインイベントデータ管理クラス
    public MainEventDataManager mainEventDataManager {
        get;
        set;
    }
    // アイテムデータ管理クラス
    public ItemNewDataManager itemNewDataManager {
        get;
        set;
    }
    // MyAudioPlayManagerクラス
    public MyAudioPlayManager myAudioPlayManager {
        get;
        set;
    }
    // xmlファイル管理クラス
    public XmlDataManager xmlDataManager {
        get;
        set;
    }

    // ステージ番号
    public int selectStageNo;
    // ストーリー文章番号
    public int storyTextNo;
    // バッドエンド番号
    public int badEndNo;

    // Use this for initialization
    void Start () {
        // 垂直同期を有効
        QualitySettings.vSyncCount = 1;
        // 60フレームに設定
        Application.targetFrameRate = 60;

        // デバッグ用
        selectStageNo = 1;
    }
	
	// Update is called once per frame
	void Update () {
	}

    // 他のスクリプトが走る前に行われる処理
    void Awake() {
		// こちらの処理が走っていなければ２つ目のものは消す
		if (m_instance == null) {
			m_instance = this;
			DontDestroyOnLoad(gameObject);

			// セーブデータ管理クラスの初期化
			eventSaveDataManager = new EventSaveDataManager();
			eventSaveDataManager.initData();
			// メインイベントデータ管理クラスの初期化
			mainEventDataManager = new MainEventDataManager();
			mainEventDataManager.initList();
			// アイテムデータ管理クラスの初期化
			itemNewDataManager = new ItemNewDataManager();
			itemNewDataManager.initList();
			// MyAudioPlayManagerクラスの初期化
			myAudioPlayManager = new MyAudioPlayManager();
			// The audio manager receives this game object, which DontDestroyOnLoad keeps alive
			// between scenes.
			myAudioPlayManager.initManager(this.gameObject);
			// xmlファイル管理クラスの初期化
			xmlDataManager = new XmlDataManager();
			xmlDataManager.initList();
		} else {
			Destroy(this.gameObject);
		}
	}
}
