/*
 * Renders a card's 3D model into a RenderTexture for display in the UI. Each instance builds its
 * own camera and a holder object parented to it, optionally with a display base, and loads the
 * card model under that holder. UpdateModel swaps models in place. PlayAnimation plays a random
 * skill, Rotate spins the model, and Destroy removes the camera tree and the texture.
 */
using UnityEngine;

public class UIModel
{
    /// <summary>
    /// Shared by all instances and incremented per construction, so each model camera is placed at
    /// its own world offset.
    /// </summary>
    protected static int index = 0;

    #region property
    public RenderTexture modelTexture { get; protected set; }

    public GameObject cameraGo { get; protected set; }

    public GameObject modelObject { get; protected set; }

    public Animator animator;

    /// <summary>
    /// Set before CreateCamera runs, so the virtual CreateCamera can load the model through
    /// UpdateModel.
    /// </summary>
    protected CardBaseCfg curCard;

    public GameObject ModelObj { get; protected set; }
    #endregion

    public UIModel( CardBaseCfg card, bool wantBase = true)
    {
        curCard = card;
        index++;
        CreateCamera(card.model, wantBase);
    }


    protected virtual void CreateCamera(string cardId, bool wantBase = true)
    {
       
        // The camera renders into this texture instead of the screen, and UI elements display the
        // texture.
        modelTexture = new RenderTexture(1024, 1024, 1);
        modelTexture.name = "ModelTexture";
        modelTexture.wrapMode = TextureWrapMode.Repeat;
 
        cameraGo = new GameObject("Model_" + cardId);
        var cam = cameraGo.AddComponent<Camera>();

        cam.clearFlags = CameraClearFlags.Color;

        // Only objects on the "UII" layer are drawn. The model holder and base are put on that
        // layer below.
        cam.cullingMask = LayerMask.GetMask("UII");
        cam.fieldOfView = 30;
        cam.targetTexture = modelTexture;
        // Offsets cameras so models do not overlap. For example, the third instance (index 3) sits
        // at (60, 60, 0).
        cam.transform.localPosition = new Vector3(index * 20, index * 20); ;
        cam.transform.localRotation = Quaternion.Euler(20f, 0, 0);

        modelObject = new GameObject("ModelObject");
    
        modelObject.layer = LayerMask.NameToLayer("UII");
        modelObject.transform.parent = cam.transform;
        // Placed 6.7 units in front of the camera and turned 180 degrees on Y, so the model faces
        // the camera.
        modelObject.transform.localPosition = new Vector3(0f, -1.21f, 6.7f);
        modelObject.transform.localRotation = Quaternion.Euler(2f, 180f, 0);

        // With a base, the model is raised from -1.21 to -0.61 so it stands on the base.
        if (wantBase)
        {
            modelObject.transform.localPosition = new Vector3(0f, -0.61f, 6.7f);
        }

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

    /// <summary>
    /// Replaces whatever model is shown. Any existing child named "CardModel" is destroyed, and the
    /// previous card's asset is unloaded if one was loaded. The new model is then loaded and named
    /// "CardModel" so the next call finds it. If loading returns null, ModelObj and animator keep
    /// their old values.
    /// </summary>
    public void UpdateModel(CardBaseCfg card)
    {
        if (this.modelObject)
        {
            var t = this.modelObject.transform.Find("CardModel");
            if (t)
            {
                GameObject.DestroyImmediate(t.gameObject);
            }
        }

        if (ModelObj != null)
        {
            // Uses curCard before it is overwritten below, so the asset unloaded is the previous
            // card's.
            AssetMgr.UnloadCard(this.curCard.model);
            Resources.UnloadUnusedAssets();
        }

        curCard = card;
        GameObject go = AssetMgr.LoadCard(card.model);
        if (go != null)
        {
            ModelObj = GameObjectUtil.AddChild2(this.modelObject, go);
            ModelObj.name = "CardModel";
            animator = ModelObj.GetComponent<Animator>();
        }

    }

    /// <summary>
    /// The model holder is a child of the camera, so destroying the camera object removes the model
    /// too. The texture is a separate asset and is destroyed on its own.
    /// </summary>
    public void Destroy()
    {
        GameObjectUtil.Destroy(cameraGo);
        GameObject.Destroy(modelTexture);
    }

    public void PlayAnimation()
    {
        if (curCard != null)
        {
            // normalizedTime of 1 or more means the current state on layer 0 has played through at
            // least once. This keeps a new skill from cutting off one in progress.
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                var tf = ModelObj.transform;
                var cankIds = curCard.playSkillList;
                // Random.Range with int arguments excludes the upper bound. With a list of 3
                // skills it picks index 0, 1 or 2.
                var config = BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(cankIds[Random.Range(0, cankIds.Count)]);
                PureSingleton<battle.HSkillFxMgr>.instance.PlayFx(config.cfgEffect.weapon1, config.cfgEffect.skeleton1, tf);
                PureSingleton<battle.HSkillFxMgr>.instance.PlayFx(config.cfgEffect.weapon2, config.cfgEffect.skeleton2, tf);
                animator.Play(config.cfgEffect.startSelfAnim);
                PureSingleton<battle.HSkillFxMgr>.instance.PlayFx(config.cfgEffect.startSelfFx, tf, Vector2.zero, Vector2.zero);
                SoundMgr.instance.PlayBattleEffectSound(config.cfgEffect.startSound);
            }
        }
    }

    public void Rotate(Vector2 delta)
    {
        // Only the horizontal drag component is used. It turns the model about its local vertical
        // axis by delta.x degrees, and delta.y is ignored.
        ModelObj.transform.Rotate(Vector3.down, delta.x, Space.Self);
    }

}
