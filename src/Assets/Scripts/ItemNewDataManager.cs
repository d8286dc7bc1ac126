/*
 * Loads the item table once from an XML text asset under Resources, then answers lookups by stage
 * and id number. initList must run before getItemDataId, and calling it again rebuilds the list.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.IO;

public class ItemNewDataManager
{

    private List<ItemNewData> item_list;

    public void initList()
    {
        item_list = new List<ItemNewData>();
        createList();
    }

    private void createList()
    {

        string fileName = "XmlFile/ItemNewDataList";
        TextAsset txtRes = (TextAsset)Resources.Load(fileName);

        XmlTextReader reader = new XmlTextReader(new StringReader(txtRes.text));
        // With no resolver set, the reader does not fetch external resources that the XML refers
        // to.
        reader.XmlResolver = null;
        XmlDocument document = new XmlDocument();
        document.Load(reader);

        XmlElement root = document.DocumentElement;

        //Xmlからノード一覧を取得
        XmlNodeList nodeArray = root.SelectNodes("array");

        foreach (XmlNode node in nodeArray)
        {
            XmlNodeList childNodeArray = node.SelectNodes("string");

            ItemNewData itemData = new ItemNewData();

            itemData.initMydata();

            // Fields are positional: the first five string children of each array element, in this
            // order. A row with fewer than five, or a non-numeric number, throws and stops the
            // load.
            itemData.stage_no = int.Parse(childNodeArray.Item(0).InnerText);
            itemData.id_no = int.Parse(childNodeArray.Item(1).InnerText);
            itemData.image_no = int.Parse(childNodeArray.Item(2).InnerText);
            itemData.use_no = int.Parse(childNodeArray.Item(3).InnerText);
            itemData.name = childNodeArray.Item(4).InnerText;

            item_list.Add(itemData);
        }
    }

    /// <summary>
    /// Linear search that returns the first row where both numbers are equal, or null when none
    /// matches.
    /// </summary>
    public ItemNewData getItemDataId(int stageNo, int idNo)
    {
        foreach (ItemNewData item in item_list)
        {
            if (item.stage_no == stageNo && item.id_no==idNo)
            {
                return item;
            }
        }
        return null;
    }

}
