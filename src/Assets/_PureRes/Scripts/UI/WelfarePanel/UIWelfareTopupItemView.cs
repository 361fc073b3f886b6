/*
 * Pairs a top-up config id with a date.
 */
using System;

public class UIWelfareTopupItemData
{
    public int cfgID;
    public DateTime date;

    public UIWelfareTopupItemData(int cfgID, DateTime date)
    {
        this.cfgID = cfgID;
        this.date = date;
    }
}
