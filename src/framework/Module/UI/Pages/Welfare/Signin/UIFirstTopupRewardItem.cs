/*
 * A UIBagItem that displays a DropOutCfg reward, with or without a click handler passed to the
 * base class.
 */
using UnityEngine;

public class UIFirstTopupRewardItem : UIBagItem {

    public UIFirstTopupRewardItem(GameObject mgo, BagItemNture nture)
        : base(mgo, nture) {
    }
    public UIFirstTopupRewardItem(GameObject mgo)
        : base(mgo) {
    }
    public void UpdateItem(DropOutCfg outCfg) {
        base.UpdateItem(outCfg);
    }
}
