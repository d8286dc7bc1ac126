/*
 * Keeps the picked-up items in order. A press with an item index, accepted only while the game is
 * in the walk status and the index is within the list, records that item in watchItemData and
 * copies the item watch prefab into the scene.
 */
using UnityEngine;
using System.Collections.Generic;

// [ゲームシーンのアイテムバーの処理を担う]
public class ItemBar : MonoBehaviour {
    // 表示中のアイテムウォッチビュー
    public GameObject itemWatchView;
    // 見ているアイテム
    public ItemNewData watchItemData;
    // アイテムウォッチビュー（プレハブ）
    public GameObject itemWatchPrefab;

    // 取得したアイテム一覧
    private List<ItemNewData> item_list = new List<ItemNewData>();

    // [アイテムを追加する]
    public void addItem(ItemNewData itemData) {
        item_list.Add(itemData);
    }

    // [アイテム押下]
    // アイテムのインデックス
    public void onItemBtn(int index) {
        GameCommon gameCommon = GameCommon.m_instance;
        // 歩ける状態で、アイテムがある場合
        if (gameCommon.gameStatus == DefinesCommon.STAT_PLAY_WALK && index < item_list.Count) {
            watchItemData = item_list[index];
            // アイテムウォッチビューを表示する
            Instantiate(itemWatchPrefab);
        }
    }
}
