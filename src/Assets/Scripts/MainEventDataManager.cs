/*
 * Reads the event table from an XML text asset under Resources into a list of MainEventData, one
 * per array element, and serves lookups keyed on stage, event number and event count. getDataId
 * ignores facing, while getDirDataId also requires the row's check_dir to equal the hero's
 * direction or STAT_CHECK_ALL. initList must run first. Both lookups scan in file order and return
 * the first hit, so row order in the XML decides between rows that share a key.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.IO;

public class MainEventDataManager
{

    private List<MainEventData> event_list;

    public void initList()
    {
        event_list = new List<MainEventData>();
        createList();
    }

    private void createList()
    {

        string fileName = "XmlFile/EventDataList";
        TextAsset txtRes = (TextAsset)Resources.Load(fileName);

        XmlTextReader reader = new XmlTextReader(new StringReader(txtRes.text));
        // With the resolver cleared, the reader does not fetch external resources named in the
        // XML.
        reader.XmlResolver = null;
        XmlDocument document = new XmlDocument();
        document.Load(reader);

        XmlElement root = document.DocumentElement;

        //Xmlからノード一覧を取得
        XmlNodeList nodeArray = root.SelectNodes("array");

        foreach (XmlNode node in nodeArray)
        {
            // Each row needs at least 24 string children in the fixed order below; a shorter row,
            // or a bad number or boolean, throws and ends the whole load.
            XmlNodeList childNodeArray = node.SelectNodes("string");

            MainEventData eventData = new MainEventData();

            eventData.initMydata();

            eventData.stage_no = int.Parse(childNodeArray.Item(0).InnerText);
            eventData.event_status = int.Parse(childNodeArray.Item(1).InnerText);
            eventData.event_no = int.Parse(childNodeArray.Item(2).InnerText);
            eventData.event_count = int.Parse(childNodeArray.Item(3).InnerText);
            eventData.id_no = int.Parse(childNodeArray.Item(4).InnerText);
            eventData.id2_no = int.Parse(childNodeArray.Item(5).InnerText);
            eventData.check_dir = int.Parse(childNodeArray.Item(6).InnerText);
            // bool.Parse accepts "true" or "false" in any letter case; "1" or "0" throws.
            eventData.humanFlag = bool.Parse(childNodeArray.Item(7).InnerText);

            eventData.animeFlag = bool.Parse(childNodeArray.Item(8).InnerText);
            eventData.animeImgNo = int.Parse(childNodeArray.Item(9).InnerText);

            eventData.actionEventFlag = bool.Parse(childNodeArray.Item(10).InnerText);

            eventData.afterFlag = bool.Parse(childNodeArray.Item(11).InnerText);
            eventData.afterImgNo = int.Parse(childNodeArray.Item(12).InnerText);
            eventData.afterLayerNo = int.Parse(childNodeArray.Item(13).InnerText);
            eventData.afterCountNo = int.Parse(childNodeArray.Item(14).InnerText);

            eventData.changeFlag = bool.Parse(childNodeArray.Item(15).InnerText);
            // Splits on '-': "2-4" gives {"2", "4"}, and a value with no dash gives a
            // single-element array.
            eventData.changeEventArray = childNodeArray.Item(16).InnerText.Split('-');
            eventData.changeCountArray = childNodeArray.Item(17).InnerText.Split('-');

            eventData.changeActionFlag = bool.Parse(childNodeArray.Item(18).InnerText);

            eventData.nextEventFlag = bool.Parse(childNodeArray.Item(19).InnerText);
            eventData.clearEventFlag = bool.Parse(childNodeArray.Item(20).InnerText);
            eventData.nextAppearStageNo = int.Parse(childNodeArray.Item(21).InnerText);

            eventData.onSe = int.Parse(childNodeArray.Item(22).InnerText);
            eventData.noSe = int.Parse(childNodeArray.Item(23).InnerText);

            event_list.Add(eventData);

        }
    }

    public MainEventData getDataId(int stageNo, int eventNo, int eventCount)
    {
        foreach (MainEventData eventData in event_list)
        {
            if (eventData.stage_no == stageNo && eventData.event_no == eventNo && eventData.event_count==eventCount)
            {
                return eventData;
            }
        }
        // Returns null when no row matches all three keys.
        return null;
    }

    /// <summary>
    /// A row whose keys match but whose check_dir is a different direction is skipped and the scan
    /// goes on, so rows for several facings can share one key. A STAT_CHECK_ALL row placed earlier
    /// in the file shadows any later rows for that key.
    /// </summary>
    public MainEventData getDirDataId(int stageNo, int eventNo, int eventCount, int heroDir)
    {
        foreach (MainEventData eventData in event_list)
        {
            if (eventData.stage_no == stageNo && eventData.event_no == eventNo && eventData.event_count == eventCount)
            {
                if (eventData.check_dir == DefinesCommon.STAT_CHECK_ALL || eventData.check_dir == heroDir)
                {
                    return eventData;
                }

            }
        }
        return null;
    }

}
