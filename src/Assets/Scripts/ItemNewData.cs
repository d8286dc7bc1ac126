/*
 * Holds one item row from the item XML; initMydata resets the numbers to 0 and the name to null.
 */
using UnityEngine;

public class ItemNewData
{

    public int stage_no { set; get; }
    public int id_no { set; get; }
    public int image_no { set; get; }
    public int use_no { set; get; }
    public string name { set; get; }

    public void initMydata()
    {
        stage_no = 0;
        id_no = 0;
        image_no = 0;
        use_no = 0;
        name = null;
    }

}
