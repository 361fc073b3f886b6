/*
 * Holds a map's width, height and a list of grid cells. Each cell's integer a casts to
 * EMapAttribute.
 */
using System;
using System.Collections.Generic;

public class HGridInfo
{
    public int a;
    public double h;
    public EMapAttribute Attribute()
    {
        return (EMapAttribute)a;
    }
}

public class MapPassageCfg
{ 
    public int width;

    public int height;

    public List<HGridInfo> passtable;
}
