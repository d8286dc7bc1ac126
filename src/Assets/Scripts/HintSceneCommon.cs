/*
 * When the hint view starts, it switches the game to event status and shows the hint picture named
 * after the current event's id number.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintSceneCommon : MonoBehaviour
{
    public GameObject hintSprite;

	// Use this for initialization
	void Start ()
    {

        GameCommon gameCommon = GameCommon.m_instance;
        gameCommon.gameStatus = DefinesCommon.STAT_PLAY_EVENT;

        Sprite[] texImageArray = Resources.LoadAll<Sprite>("Sprite/HintSpriteAtlas");

        SpriteRenderer hintRenderer = hintSprite.GetComponent<SpriteRenderer>();

        string spriteName = "hint_parts" + gameCommon.event_data.id_no.ToString();

        Sprite imageTex = null;

        // If no sprite matches, the renderer keeps the sprite it already had; with duplicate names
        // the last match wins.
        foreach(Sprite tex in texImageArray)
        {
            if(spriteName==tex.name)
            {
                imageTex = tex;
            }
        }


        if (imageTex != null)
        {
            hintRenderer.sprite = imageTex;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
