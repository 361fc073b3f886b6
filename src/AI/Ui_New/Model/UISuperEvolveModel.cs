/*
 * A card model viewer for the super-evolve screen. It reuses UIModel's model loading, animation
 * and rotation, but replaces camera setup with a closer framing. The base constructor calls this
 * override, and the override loads curCard through UpdateModel at its end.
 */
using UnityEngine;

public class UISuperEvolveModel : UIModel
{
    public UISuperEvolveModel(CardBaseCfg card,bool wantBase = true) : base(card,wantBase)
    {   

    }

    /// <summary>
    /// Same camera, texture and layer setup as UIModel. The holder sits nearer (z 4.46 rather than
    /// 6.7) at a fixed height of -1.04, which does not change when a base is added.
    /// </summary>
    protected override void CreateCamera(string cardId, bool wantBase = true)
    {
        modelTexture = new RenderTexture(1024, 1024, 1);
        modelTexture.name = "ModelTexture";
        modelTexture.wrapMode = TextureWrapMode.Repeat;

        cameraGo = new GameObject("Model_" + cardId);
        Camera cam = cameraGo.AddComponent<Camera>();

        cam.clearFlags = CameraClearFlags.Color;

        cam.cullingMask = LayerMask.GetMask("UII");
        cam.fieldOfView = 30;
        cam.targetTexture = modelTexture;
        cam.transform.localPosition = new Vector3(index * 20, index * 20); ;
        cam.transform.localRotation = Quaternion.Euler(20f, 0, 0);

        modelObject = new GameObject("ModelObject");

        modelObject.layer = LayerMask.NameToLayer("UII");
        modelObject.transform.parent = cam.transform;
        modelObject.transform.localPosition = new Vector3(0f, -1.04f, 4.46f);
        modelObject.transform.localRotation = Quaternion.Euler(2f, 180f, 0);

        if (wantBase)
        {
            GameObject parent = AssetMgr.LoadUIPrefab("UI_Cards/zhantai");
            parent = GameObjectUtil.AddChild(modelObject, parent);
            parent.layer = LayerMask.NameToLayer("UII");
            parent.transform.localScale = Vector3.one * 1.25f;
            parent.transform.localPosition = new Vector3(0, -0.57f, 0.8f);
        }

        if (curCard != null)
        {
            UpdateModel(curCard);
        }
    }

}
