using UnityEngine;

// [定数を記述]
public static class DefinesCommon {
    // 移動時の一歩のサイズ
    public const int MAPCHIP_SIZE = 64;

    // [インゲーム状態]
    // 歩ける状態
    public const int STAT_PLAY_WALK = 0;
    // イベント中
    public const int STAT_PLAY_EVENT = 1;
    // 他のケース
    public const int STAT_PLAY_OTHERVIEW = 2;
    // 人物
    public const int STAT_PLAY_ITEMVIEW= 3;

    // [アイテム状態]
	// 見ている最中
	public const int STAT_ITEM_WATCH = 0;
    // アイテム変更中
    public const int STAT_ITEM_CHANGE = 1;
    // アイテム使用中
    public const int STAT_ITEM_ITEMUSE= 2;
	// 見ていない
	public const int STAT_ITEM_NO_WATCH = 99;
	// その他
	public const int STAT_ITEM_OTHER= 9;

    // [移動時状態]
    // 上
    public const int STAT_MOVE_UP = 0;
    // 下
    public const int STAT_MOVE_DOWN = 1;
    // 左
    public const int STAT_MOVE_LEFT = 2;
    // 右
    public const int STAT_MOVE_RIGHT = 3;
    // 終了
    public const int STAT_MOVE_OVER = 4;
    // その他
    public const int STAT_MOVE_OTHER1 = 5;

    // [チェック時状態]
    // 上
    public const int STAT_CHECK_UP = 0;
    // 下
    public const int STAT_CHECK_DOWN = 1;
    // 左
    public const int STAT_CHECK_LEFT = 2;
    // 右
    public const int STAT_CHECK_RIGHT = 3;
    // 全方位
    public const int STAT_CHECK_ALL = 4;

    // [メインイベント]
    // 何もしない
    public const int MAIN_EVENT_NON = 0;
	// 壁
    public const int MAIN_EVENT_WALL = 1;
	// スタート地点
    public const int MAIN_EVENT_STARTPOINT = 2;
    // 次のマップへの導線
    public const int MAIN_EVENT_SAVEPOINT = 3;
	// クリア地点移動
    public const int MAIN_EVENT_MOVEAREA = 4;
	// 全体演出
	public const int MAIN_EVENT_SC_EFFECT = 5;
	// 通常
	public const int MAIN_EVENT_NORMAL = 6;
    // アイテムゲット
    public const int MAIN_EVENT_ITEMGET = 7;
	// アイテム使用
	public const int MAIN_EVENT_ITEMUSE = 8;
	// メッセージ付アイテムゲット
	public const int MAIN_EVENT_MES_ITEMUSE= 9;
	// メッセージ付
	public const int MAIN_EVENT_MESSAGE = 10;
	// パズルイベント
	public const int MAIN_EVENT_PUZZLE = 11;
	// 全体演出ヒント
	public const int MAIN_EVENT_SC_HINT = 12;
    // カウントを進める
    public const int MAIN_EVENT_COUNT = 13;
	// アクション
	public const int MAIN_EVENT_ACTION_ITEMUSE = 14;
	// スイッチイベント
	public const int MAIN_EVENT_SWITCH = 15;
	// 何かを見る
	public const int MAIN_EVENT_FIRSTPERSON = 16;
	// アイテム種類で分けるイベント
	public const int MAIN_EVENT_OTHEREVENT_ITEMUSE = 17;
	// 移動終了時イベント
	public const int MAIN_EVENT_MOVEENDAREA = 18;
	// 何かを見る
	public const int MAIN_EVENT_SCRIPTEVENT = 19;
	// スイッチイベントに使われる壁
	public const int MAIN_EVENT_WALL_SWITCH = 20;
	// 複数選択肢
	public const int MAIN_EVENT_CHOICES = 21;
	// 背景切り替え
	public const int MAIN_EVENT_BACKIMG = 22;
	// イベント発生で別マップのスイッチを切る
	public const int MAIN_EVENT_CLEAR_ANOTHER = 23;

	// 派生イベント
	public const int MAIN_EVENT_EX = 80;
	// 派生スイッチイベント
	public const int MAIN_EVENT_EX_SWITCH = 81;
}
