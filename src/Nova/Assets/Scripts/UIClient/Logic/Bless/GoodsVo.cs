/*
 * Holds one owned item entry: how it was obtained, its id, count, expiry time and list position.
 * The item config is looked up on demand, and the string conversion gives text such as
 * "baseID=5,Num=3" for baseId 5 and goodsNum 3.
 */
using UnityEngine;

public class GoodsSVo : CloneBase {

    public GameType.GetWayType wayType; //获得方式
    public int baseId;
    public int goodsNum;
    public long effectiveTime; //时效期到期时间
    public int place; //道具列表序号
    private ItemCfg cfg;
    public ItemCfg Cfg {
        get {
            // The config is looked up once and then cached, so baseId must be set before Cfg is
            // first read.
            if (cfg == null) {
                cfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(baseId);
            }
            return cfg;
        }
    }

    public GoodsSVo() { }

    public static implicit operator string(GoodsSVo vo) {
        return string.Format("baseID={0},Num={1}", vo.baseId, vo.goodsNum);
    }

}
