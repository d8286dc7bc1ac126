/*
 * Describes one event row: the stage, event number and count that key it, the facing it applies
 * to, and flags and numbers for animation, after-images, changes to other events, the follow-up
 * stage and sounds. MainEventDataManager fills every field from XML.
 */
using UnityEngine;

public class MainEventData
{

    public int stage_no { set; get; }


    public int event_status { set; get; }


    public int event_no { set; get; }
    public int event_count { set; get; }

    public int id_no { set; get; }
    public int id2_no { set; get; }

    /// <summary>
    /// Compared with STAT_CHECK_ALL or the hero's direction in getDirDataId.
    /// </summary>
    public int check_dir { set; get; }

    public bool humanFlag { set; get; }



    public bool animeFlag { set; get; }
    public int animeImgNo { set; get; }


    public bool actionEventFlag { set; get; }


    public bool afterFlag { set; get; }
    public int afterImgNo { set; get; }
    public int afterLayerNo { set; get; }
    public int afterCountNo { set; get; }

    public bool changeFlag { set; get; }
    /// <summary>
    /// Parallel string arrays split on '-'; "3-5" gives {"3", "5"}, and the parts stay as text
    /// here.
    /// </summary>
    public string[] changeEventArray { set; get; }
    public string[] changeCountArray { set; get; }

    public bool changeActionFlag { set; get; }

    public bool nextEventFlag { set; get; }
    public bool clearEventFlag { set; get; }
    public int nextAppearStageNo { set; get; }


    public int onSe { set; get; }
    public int noSe { set; get; }

    /// <summary>
    /// Resets everything to 0, false and null; the loader calls this before setting each field.
    /// </summary>
    public void initMydata()
    {
        stage_no = 0;
        event_status = 0;

        event_no = 0;
        event_count = 0;

        id_no = 0;
        id2_no = 0;

        check_dir = 0;

        humanFlag = false;


        animeFlag = false;
        animeImgNo = 0;


        actionEventFlag = false;


        afterFlag = false;
        afterImgNo = 0;
        afterLayerNo = 0;
        afterCountNo = 0;

        changeFlag = false;
        changeEventArray = null;
        changeCountArray = null;

        changeActionFlag = false;

        nextEventFlag = false;
        clearEventFlag = false;
        nextAppearStageNo = 0;
        onSe = 0;
        noSe = 0;
    }

}
