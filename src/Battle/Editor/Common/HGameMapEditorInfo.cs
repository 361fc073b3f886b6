/*
 * Unity component that holds map editor settings: a passage config, a grid size that defaults to
 * 10 by 10, a selected attribute, an altitude and a list of labelled terrain attributes.
 * IsValidCoord checks a cell against the grid using 1-based bounds.
 */
using UnityEngine;
using System.Collections.Generic;

public class HGameMapEditorInfo : MonoBehaviour
{
    public MapPassageCfg editInfo;
    public int width;
    public int height;
    public int attribute;
    public List<string> MapAttribute;
    public float altitude;
    public HGameMapEditorInfo()
    {
        editInfo = new MapPassageCfg();
        width = 10;
        height = 10;
        attribute = 1;

        // The labels are built in a local that shadows the field and are stored at the end. Each
        // label's leading number matches its index in the list.
        List<string> MapAttribute = new List<string>();
        MapAttribute.Add("0.褐色-路面/平地");
        MapAttribute.Add("1.白色-不可行走");
        MapAttribute.Add("2.灰色-山地/石头");
        MapAttribute.Add("3.绿色-草地/林地");
        MapAttribute.Add("4.橙色-沙地/泥地");
        MapAttribute.Add("5.青色-浅水/沼泽");
        MapAttribute.Add("6.黄色-圣殿/法阵");
        MapAttribute.Add("7.黑色-地狱/墓地");
        MapAttribute.Add("8.紫色-房屋/道具");
        MapAttribute.Add("9.红色-炎地/火山");
        MapAttribute.Add("10.浅灰-雪地/冰地");
        MapAttribute.Add("11.蓝色-机械/室内");

        this.MapAttribute = MapAttribute;
        altitude = 0.5f;
    }

    //检测自己Field是否可用
    public bool IsValidCoord(int x, int y)
    {
        // The bounds are 1-based and inclusive: with width 10, x=1 and x=10 pass, while x=0 and
        // x=11 fail.
        if ((x >= 1 && x <= width) && (y >= 1 && y <= height))
        {
            return true;
        }
        return false;
    }
}
