/*
 * Keeps one progress value per stage for stages 1 to 26 and stores them all as a single JSON
 * string in PlayerPrefs. EventSaveDataManager owns the EventSaveData instance. initData sets the
 * key and loads, so it must run before any other member; until then eventSaveData is null. The mod
 * methods and getStageFlag only change or read the in-memory object, and nothing reaches
 * PlayerPrefs until saveData is called. The values in use are 0, 1 and 2, and once
 * modStageClearFlag writes 2 for a stage, modStageAppearFlag can no longer lower it.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// LitJson serializes this through the JsonMapper wrapper, so the JSON keys are these property
/// names; renaming one leaves any value already saved under the old name unmatched.
/// </summary>
public class EventSaveData
{
    /// <summary>
    /// Stage n's value lives in stageFlagn. Every manager method maps a stage number to these
    /// properties by hand, so adding a stage means touching each switch, the list in getStageFlag
    /// and initSavedata.
    /// </summary>
    public int stageFlag1 { set; get; }
    public int stageFlag2 { set; get; }
    public int stageFlag3 { set; get; }
    public int stageFlag4 { set; get; }
    public int stageFlag5 { set; get; }
    public int stageFlag6 { set; get; }
    public int stageFlag7 { set; get; }
    public int stageFlag8 { set; get; }
    public int stageFlag9 { set; get; }
    public int stageFlag10 { set; get; }
    public int stageFlag11 { set; get; }
    public int stageFlag12 { set; get; }
    public int stageFlag13 { set; get; }
    public int stageFlag14 { set; get; }
    public int stageFlag15 { set; get; }
    public int stageFlag16 { set; get; }
    public int stageFlag17 { set; get; }
    public int stageFlag18 { set; get; }
    public int stageFlag19 { set; get; }
    public int stageFlag20 { set; get; }
    public int stageFlag21 { set; get; }
    public int stageFlag22 { set; get; }
    public int stageFlag23 { set; get; }
    public int stageFlag24 { set; get; }
    public int stageFlag25 { set; get; }
    public int stageFlag26 { set; get; }
}

/// <summary>
/// Holds the in-memory progress and moves it to and from PlayerPrefs as JSON.
/// </summary>
public class EventSaveDataManager
{
    /// <summary>
    /// Null until loadData runs, and replaced wholesale on every load, so references taken earlier
    /// still point at the old object.
    /// </summary>
    public EventSaveData eventSaveData { get; set; }
    /// <summary>
    /// PlayerPrefs key for the JSON string; it is set only in initData, so loadData and saveData
    /// need initData called first.
    /// </summary>
    public string prefKey;

    /// <summary>
    /// Entry point: fixes the key, then either loads existing progress or builds defaults.
    /// </summary>
    public void initData()
    {
        prefKey = "eventSaveData";

        loadData();
    }

    /// <summary>
    /// Chooses between fresh defaults and the stored JSON by whether the key exists at all.
    /// </summary>
    public void loadData()
    {

        if (!PlayerPrefs.HasKey(prefKey))
        {
            // On first run the defaults are built in memory only; they are not written until
            // saveData is called.
            eventSaveData = new EventSaveData();
            initSavedata();
        }
        else
        {
            // The stored string is used as it is, with no version or shape check before it is
            // deserialized.
            string json = PlayerPrefs.GetString(prefKey);
            // Deserializes the whole object; a property missing from the stored JSON keeps the
            // default int value of 0.
            eventSaveData = JsonMapper.ToObject<EventSaveData>(json);
        }
    }

    /// <summary>
    /// Writes the current object over the stored string, then calls Save to flush PlayerPrefs to
    /// disk immediately rather than when the application quits.
    /// </summary>
    public void saveData()
    {
        string json = JsonMapper.ToJson(eventSaveData);
        PlayerPrefs.SetString(prefKey, json);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Default state for a new save: stage 1 starts at 1 and every other stage starts at 0.
    /// </summary>
    private void initSavedata()
    {

        // Stage 1 is the only one that starts at 1; the rest are set to 0, just as a fresh
        // object's ints already are.
        eventSaveData.stageFlag1 = 1;
        eventSaveData.stageFlag2 = 0;
        eventSaveData.stageFlag3 = 0;
        eventSaveData.stageFlag4 = 0;
        eventSaveData.stageFlag5 = 0;
        eventSaveData.stageFlag6 = 0;
        eventSaveData.stageFlag7 = 0;
        eventSaveData.stageFlag8 = 0;
        eventSaveData.stageFlag9 = 0;
        eventSaveData.stageFlag10 = 0;
        eventSaveData.stageFlag11 = 0;
        eventSaveData.stageFlag12 = 0;
        eventSaveData.stageFlag13 = 0;
        eventSaveData.stageFlag14 = 0;
        eventSaveData.stageFlag15 = 0;
        eventSaveData.stageFlag16 = 0;
        eventSaveData.stageFlag17 = 0;
        eventSaveData.stageFlag18 = 0;
        eventSaveData.stageFlag19 = 0;
        eventSaveData.stageFlag20 = 0;
        eventSaveData.stageFlag21 = 0;
        eventSaveData.stageFlag22 = 0;
        eventSaveData.stageFlag23 = 0;
        eventSaveData.stageFlag24 = 0;
        eventSaveData.stageFlag25 = 0;
        eventSaveData.stageFlag26 = 0;

    }




    /// <summary>
    /// Sets the given stage to 2 unconditionally; numbers outside 1 to 26 fall to default and
    /// change nothing. Example: modStageClearFlag(4) makes stageFlag4 2 whatever it was before.
    /// </summary>
    public void modStageClearFlag(int stage_no)
    {
        // Each case writes one property; the mapping from number to property exists only in this
        // switch and its twin in modStageAppearFlag.
        switch (stage_no)
        {
            case 1:
                eventSaveData.stageFlag1 = 2;
                break;

            case 2:
                eventSaveData.stageFlag2 = 2;
                break;

            case 3:
                eventSaveData.stageFlag3 = 2;
                break;

            case 4:
                eventSaveData.stageFlag4 = 2;
                break;

            case 5:
                eventSaveData.stageFlag5 = 2;
                break;

            case 6:
                eventSaveData.stageFlag6 = 2;
                break;

            case 7:
                eventSaveData.stageFlag7 = 2;
                break;

            case 8:
                eventSaveData.stageFlag8 = 2;
                break;

            case 9:
                eventSaveData.stageFlag9 = 2;
                break;

            case 10:
                eventSaveData.stageFlag10 = 2;
                break;

            case 11:
                eventSaveData.stageFlag11 = 2;
                break;

            case 12:
                eventSaveData.stageFlag12 = 2;
                break;

            case 13:
                eventSaveData.stageFlag13 = 2;
                break;

            case 14:
                eventSaveData.stageFlag14 = 2;
                break;

            case 15:
                eventSaveData.stageFlag15 = 2;
                break;

            case 16:
                eventSaveData.stageFlag16 = 2;
                break;

            case 17:
                eventSaveData.stageFlag17 = 2;
                break;

            case 18:
                eventSaveData.stageFlag18 = 2;
                break;

            case 19:
                eventSaveData.stageFlag19 = 2;
                break;

            case 20:
                eventSaveData.stageFlag20 = 2;
                break;

            case 21:
                eventSaveData.stageFlag21 = 2;
                break;

            case 22:
                eventSaveData.stageFlag22 = 2;
                break;

            case 23:
                eventSaveData.stageFlag23 = 2;
                break;

            case 24:
                eventSaveData.stageFlag24 = 2;
                break;

            case 25:
                eventSaveData.stageFlag25 = 2;
                break;

            case 26:
                eventSaveData.stageFlag26 = 2;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Raises a stage to 1 but never overwrites 2: a flag of 0 becomes 1, 1 stays 1 and 2 stays 2.
    /// Out-of-range numbers change nothing.
    /// </summary>
    public void modStageAppearFlag(int stage_no)
    {
        switch (stage_no)
        {
            case 1:
                // This != 2 guard is what keeps a stage at 2 once modStageClearFlag has run,
                // whatever order later calls come in.
                if (eventSaveData.stageFlag1 != 2)
                {
                    eventSaveData.stageFlag1 = 1;
                }
                break;

            case 2:
                if (eventSaveData.stageFlag2 != 2)
                {
                    eventSaveData.stageFlag2 = 1;
                }
                break;

            case 3:
                if (eventSaveData.stageFlag3 != 2)
                {
                    eventSaveData.stageFlag3 = 1;
                }
                break;

            case 4:
                if (eventSaveData.stageFlag4 != 2)
                {
                    eventSaveData.stageFlag4 = 1;
                }
                break;

            case 5:
                if (eventSaveData.stageFlag5 != 2)
                {
                    eventSaveData.stageFlag5 = 1;
                }
                break;

            case 6:
                if (eventSaveData.stageFlag6 != 2)
                {
                    eventSaveData.stageFlag6 = 1;
                }
                break;

            case 7:
                if (eventSaveData.stageFlag7 != 2)
                {
                    eventSaveData.stageFlag7 = 1;
                }
                break;

            case 8:
                if (eventSaveData.stageFlag8 != 2)
                {
                    eventSaveData.stageFlag8 = 1;
                }
                break;

            case 9:
                if (eventSaveData.stageFlag9 != 2)
                {
                    eventSaveData.stageFlag9 = 1;
                }
                break;

            case 10:
                if (eventSaveData.stageFlag10 != 2)
                {
                    eventSaveData.stageFlag10 = 1;
                }
                break;

            case 11:
                if (eventSaveData.stageFlag11 != 2)
                {
                    eventSaveData.stageFlag11 = 1;
                }
                break;

            case 12:
                if (eventSaveData.stageFlag12 != 2)
                {
                    eventSaveData.stageFlag12 = 1;
                }
                break;

            case 13:
                if (eventSaveData.stageFlag13 != 2)
                {
                    eventSaveData.stageFlag13 = 1;
                }
                break;

            case 14:
                if (eventSaveData.stageFlag14 != 2)
                {
                    eventSaveData.stageFlag14 = 1;
                }
                break;

            case 15:
                if (eventSaveData.stageFlag15 != 2)
                {
                    eventSaveData.stageFlag15 = 1;
                }
                break;

            case 16:
                if (eventSaveData.stageFlag16 != 2)
                {
                    eventSaveData.stageFlag16 = 1;
                }
                break;

            case 17:
                if (eventSaveData.stageFlag17 != 2)
                {
                    eventSaveData.stageFlag17 = 1;
                }
                break;

            case 18:
                if (eventSaveData.stageFlag18 != 2)
                {
                    eventSaveData.stageFlag18 = 1;
                }
                break;

            case 19:
                if (eventSaveData.stageFlag19 != 2)
                {
                    eventSaveData.stageFlag19 = 1;
                }
                break;

            case 20:
                if (eventSaveData.stageFlag20 != 2)
                {
                    eventSaveData.stageFlag20 = 1;
                }
                break;

            case 21:
                if (eventSaveData.stageFlag21 != 2)
                {
                    eventSaveData.stageFlag21 = 1;
                }
                break;

            case 22:
                if (eventSaveData.stageFlag22 != 2)
                {
                    eventSaveData.stageFlag22 = 1;
                }
                break;

            case 23:
                if (eventSaveData.stageFlag23 != 2)
                {
                    eventSaveData.stageFlag23 = 1;
                }
                break;

            case 24:
                if (eventSaveData.stageFlag24 != 2)
                {
                    eventSaveData.stageFlag24 = 1;
                }
                break;

            case 25:
                if (eventSaveData.stageFlag25 != 2)
                {
                    eventSaveData.stageFlag25 = 1;
                }
                break;

            case 26:
                if (eventSaveData.stageFlag26 != 2)
                {
                    eventSaveData.stageFlag26 = 1;
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Returns the value for a 1-based stage number by copying all 26 flags into a 0-based list and
    /// picking index stage_no - 1.
    /// </summary>
    public int getStageFlag(int stage_no)
    {

        // Stays 0 when no index matches, so stage_no 0 or 27 reads the same as a stage still at
        // its initial 0.
        int getFlag = 0;

        // List order must match stage order: position i holds stageFlag(i+1).
        List<int> flagList = new List<int>();
        flagList.Add(eventSaveData.stageFlag1);
        flagList.Add(eventSaveData.stageFlag2);
        flagList.Add(eventSaveData.stageFlag3);
        flagList.Add(eventSaveData.stageFlag4);
        flagList.Add(eventSaveData.stageFlag5);
        flagList.Add(eventSaveData.stageFlag6);
        flagList.Add(eventSaveData.stageFlag7);
        flagList.Add(eventSaveData.stageFlag8);
        flagList.Add(eventSaveData.stageFlag9);
        flagList.Add(eventSaveData.stageFlag10);
        flagList.Add(eventSaveData.stageFlag11);
        flagList.Add(eventSaveData.stageFlag12);
        flagList.Add(eventSaveData.stageFlag13);
        flagList.Add(eventSaveData.stageFlag14);
        flagList.Add(eventSaveData.stageFlag15);
        flagList.Add(eventSaveData.stageFlag16);
        flagList.Add(eventSaveData.stageFlag17);
        flagList.Add(eventSaveData.stageFlag18);
        flagList.Add(eventSaveData.stageFlag19);
        flagList.Add(eventSaveData.stageFlag20);
        flagList.Add(eventSaveData.stageFlag21);
        flagList.Add(eventSaveData.stageFlag22);
        flagList.Add(eventSaveData.stageFlag23);
        flagList.Add(eventSaveData.stageFlag24);
        flagList.Add(eventSaveData.stageFlag25);
        flagList.Add(eventSaveData.stageFlag26);


        // The loop runs over all 26 entries without breaking, but at most one index can equal
        // stage_no - 1. Example: stage_no 3 matches i = 2 and returns stageFlag3.
        for (int i = 0; i < flagList.Count; i++)
        {
            if (i == stage_no - 1)
            {
                getFlag = flagList[i];
            }
        }


        return getFlag;
    }

    /// <summary>
    /// True only when stages 3, 6, 9, 12, 15 and 18 all hold 2; any other value in any one of them,
    /// including 1, gives false. Other stages are not checked.
    /// </summary>
    public bool judgeSecretStageAllClear()
    {
        bool chkBool = false;

        if (eventSaveData.stageFlag3 == 2 && eventSaveData.stageFlag6 == 2 &&
            eventSaveData.stageFlag9 == 2 && eventSaveData.stageFlag12 == 2 &&
            eventSaveData.stageFlag15 == 2 && eventSaveData.stageFlag18 == 2)
        {
            chkBool = true;
        }

        return chkBool;
    }

}
