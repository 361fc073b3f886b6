/*
 * Plain data for a test card: a name, an alias, grid x and y, and a direction d, with a factory
 * that sets all five.
 */
using System;

public class TestSkillCardVo
{
    public string cardName;
    /// <summary>
    /// The empty default is always overwritten by the factory, so a null alias argument leaves this
    /// null.
    /// </summary>
    public string alias = String.Empty;
    public int x;
    public int y;
    public int d;

    public static TestSkillCardVo CreateBattleCardVo(string mCardName, int mX, int mY, int mD, string mAlias)
    {
        TestSkillCardVo testSkillCardVo = new TestSkillCardVo
        {
            cardName = mCardName,
            x = mX,
            y = mY,
            d = mD,
            alias = mAlias,
        };
        return testSkillCardVo;
    }
}
