/*
 * Shows the cooking result: a success or failure banner, the item received, and a confirm button
 * that posts WorkShop_BackCook. The parameterless UpdateView only activates the view, so
 * UICookingPanel.MakeFoodFinished switches to it first and then fills it through the
 * three-argument overload.
 */
using UnityEngine;

public class UICookCompleteView : UIBaseView {
	private GameObject Success;
	private GameObject Faild;
	private UIBagItem GetItem;

    public UICookCompleteView(GameObject go)
        : base(go)
    {
        Success = GameObjectUtil.FindChild(go, "Success");
        Faild = GameObjectUtil.FindChild(go, "Faild");
        GetItem = new UIBagItem(GameObjectUtil.FindChild(go, "GetItem/PART_Item0"));
        MyEventListener.Get(GameObjectUtil.FindChild(go, "Guide_Cook_ConfirmBtn")).onClick = g =>
        {
            MessageCenter.PostMessage(EMessage.WorkShop_BackCook);
        };
    }

    public override void UpdateView()
    {
        go.SetActive(true);
    }

    public void UpdateView(bool isSuccess, int item, int num)
    {
        Success.SetActive(isSuccess);
        Faild.SetActive(!isSuccess);
        GetItem.UpdateItem(item, num);
    }
}
