using UnityEngine;

public class HintCloseBtn : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {

    }
	
    // Update is called once per frame
    void Update ()
    {

    }

    void OnMouseDown()
    {
        GameCommon gameCommon = GameCommon.m_instance;
        // The status goes back to walking first. Destroying the parent also removes this button.
        gameCommon.gameStatus = DefinesCommon.STAT_PLAY_WALK;

        GameObject overView = this.gameObject.transform.parent.gameObject;

        //親(もろもと消す!)
        Destroy(overView);
    }

}
