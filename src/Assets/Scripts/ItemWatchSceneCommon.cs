/*
 * Shows a close-up of the item chosen in the item bar. Start sets the game to item-view status,
 * renders the canvas with the shared UI camera and calls initMyScene. initMyScene registers this
 * object as the bar's watch view and loads the item's picture from the atlas. onCloseBtn returns
 * the game to walk status and destroys the view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ItemWatchSceneCommon : MonoBehaviour
{

    private MyAppCommon myAppCommon;
    public GameObject myCanvasOwner;

    public GameObject itemSprite;

    private ItemNewData myItemData;

    private int watchStatus;

    private bool changeFlag;

    // Use this for initialization
    void Start()
    {

        myAppCommon = MyAppCommon.m_instance;

        GameCommon gameCommon = GameCommon.m_instance;
        gameCommon.gameStatus = DefinesCommon.STAT_PLAY_ITEMVIEW;

        Canvas myCanvas = myCanvasOwner.GetComponent<Canvas>();
        myCanvas.worldCamera = gameCommon.uiCamera.GetComponent<Camera>();
        watchStatus = -1;
        changeFlag = false;

        initMyScene();

    }

    public void initMyScene()
    {
        GameCommon gameCommon = GameCommon.m_instance;
        gameCommon.itemBar.itemWatchView = this.gameObject;

        // The bar's watchItemData must be set before this view starts; its image_no picks the
        // sprite, so 7 selects item_parts7.
        myItemData = gameCommon.itemBar.watchItemData;

        Sprite[] texImageArray = Resources.LoadAll<Sprite>("Sprite/ItemSpriteAtlas");

        string spriteName = "item_parts" + myItemData.image_no.ToString();

        foreach (Sprite tex in texImageArray)
        {
            if (spriteName == tex.name)
            {
                itemSprite.GetComponent<Image>().sprite = tex;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onCloseBtn()
    {

        GameCommon gameCommon = GameCommon.m_instance;
        gameCommon.gameStatus = DefinesCommon.STAT_PLAY_WALK;

        Destroy(this.gameObject);
    }

    public void onItemClickDown(BaseEventData data)
    {

    }

}
