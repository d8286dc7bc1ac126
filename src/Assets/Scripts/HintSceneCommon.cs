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

        SpriteRenderer test1 = hintSprite.GetComponent<SpriteRenderer>();

        string str1 = "hint_parts" + gameCommon.event_data.id_no.ToString();

        Sprite imageTex = null;

        foreach(Sprite tex in texImageArray)
        {
            if(str1==tex.name)
            {
                imageTex = tex;
            }
        }


        if (imageTex != null)
        {
            test1.sprite = imageTex;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
