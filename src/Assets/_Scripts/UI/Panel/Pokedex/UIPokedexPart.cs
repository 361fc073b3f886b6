/*
 * Views for the card detail panel. UIPokedexBaseView binds its elements from its constructor and
 * renders through UpdateView(cfg), which stores the card, activates the object and calls the
 * subclass's UpdateView. The subclasses show the description with source links, the skill list,
 * the evolution target model, and the main card model with career, element, name and stars. Both
 * model views destroy their UIModel before building a new one and when hidden.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



public abstract class UIPokedexBaseView
{
    internal GameObject go;
    protected CardCfg curCfg;

    public UIPokedexBaseView(GameObject go)
    {
        this.go = go;
        // In C#, derived field initializers run before this call but derived constructor bodies
        // run after it. Subclasses must therefore bind in OnBindElements, where their initialized
        // lists already exist.
        OnBindElements();
    }

    public abstract void OnBindElements();
    public abstract void UpdateView();

    /// <summary>
    /// Stores the card before showing and rendering, since every subclass reads curCfg.
    /// </summary>
    public void UpdateView(CardCfg cfg)
    {
        curCfg = cfg;
        go.SetActive(true);
        UpdateView();
    }

    public virtual void HideView()
    {
        go.SetActive(false);
    }
}

//英雄介绍
public class UIPokedexIntroductionView : UIPokedexBaseView
{
    private UILabel heroDesc;
    private List<UIBagJumpPositionsItem> jumpItems = new List<UIBagJumpPositionsItem>();

    public UIPokedexIntroductionView(GameObject go)
        : base(go)
    {
    }
    public override void OnBindElements()
    {
        heroDesc = GameObjectUtil.FindChildComponent<UILabel>(go, "IntroductionPanel/Label");

        Transform tranParent = GameObjectUtil.FindChildTrans(go, "Jump/ActivePositions");
        for (int i = 0; i < tranParent.childCount; i++)
        {
            // Children are looked up as Position0, Position1 and so on, one per child of
            // ActivePositions.
            jumpItems.Add(new UIBagJumpPositionsItem(GameObjectUtil.FindChildGO(tranParent, "Position" + i)));
        }
    }

    public override void UpdateView()
    {
        heroDesc.text = curCfg.description;
        // The source links come from the item config of the card's first pcs entry.
        List<GotoCfg> cList = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(curCfg.pcs[0]).OutputCfg;
        int count = jumpItems.Count;
        for (int i = 0; i < cList.Count; i++)
        {
            jumpItems[i].UpdateItem(cList[i], true);
        }
        // Slots past the number of sources are hidden.
        for (int i = cList.Count; i < count; i++)
        {
            jumpItems[i].go.SetActive(false);
        }
    }
}

//技能介绍
public class UIPokedexSkillItem
{
    internal GameObject go;
    UILabel SkillName;
    UITexture SkillIcon;
    UILabel SkillIntroduction;
    internal SkillCfg curCfg;

    public UIPokedexSkillItem(GameObject go)
    {
        this.go = go;
        SkillName = GameObjectUtil.FindChildComponent<UILabel>(go, "SkillName");
        SkillIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "Bubbleshow/Icon");
        SkillIntroduction = GameObjectUtil.FindChildComponent<UILabel>(go, "IntroductionLabel");
    }

    public void UpdateItem(int skillID)
    {
        go.SetActive(true);
        // A missing skill config leaves the item active but keeps its old texts and icon.
        curCfg = BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillID);
        if (curCfg == null)
        {
            return;
        }

        SkillName.text = curCfg.name;
        SkillIcon.mainTexture = AssetMgr.LoadIcon(curCfg.icon);
        SkillIntroduction.text = curCfg.description;

        // The callback reads curCfg when it fires, so it shows the last loaded skill. A true
        // argument opens the skill tips near the pressed object; false hides them.
        MyEventListener.Get(go).AddDelayPress(delegate(GameObject g, bool b)
        {
            battle.HSkillInfo skillInfo = new battle.HSkillInfo(curCfg.id, 1);
            var tipsVo = new SkillTipsVo(skillInfo, g.transform.UIPosition(), new Vector2(-150f, -50f));
            if (b == true)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.SkillTips, new UIFramework.PanelData(tipsVo));
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.SkillTips);
            }
        }, 300);
    }

    public void HideItem()
    {
        go.SetActive(false);
        
    }
    
}

public class UIPokedexSkillView : UIPokedexBaseView
{
    public UIGrid grid;
    GameObject partSkillPrefab;
    public List<UIPokedexSkillItem> itemList = new List<UIPokedexSkillItem>();


    public UIPokedexSkillView(GameObject go)
        : base(go)
    {

    }
    public override void OnBindElements()
    {
        grid = GameObjectUtil.FindChildComponent<UIGrid>(go, "Panel/Grid");
    }

    public override void UpdateView()
    {
        //先判断预设是否足够
        if (itemList.Count < curCfg.skillList.Count)
        {
            for (int i = itemList.Count; i < curCfg.skillList.Count; i++)
            {
                CreateSkillItem();
            }
        }

        //然后填数据等操作
        for (int i = 0; i < itemList.Count; i++)
        {
            // Extra items from a card with more skills are hidden, not destroyed.
            if (i < curCfg.skillList.Count)
            {
                itemList[i].go.SetActive(true);
                itemList[i].UpdateItem(curCfg.skillList[i]);
            }
            else
            {
                itemList[i].go.SetActive(false);
            }
        }

        // The grid re-lays out its children so that hidden items leave no gaps.
        grid.repositionNow = true;
    }


    void CreateSkillItem()
    {
        // The prefab is loaded on first use and cached for later items.
        if (partSkillPrefab == null)
        {
            partSkillPrefab = AssetMgr.LoadUIPrefab("UI_Pokedex/PART_PokedexSkill");
        }
        GameObject item = GameObjectUtil.AddChild(grid.gameObject, partSkillPrefab);
        itemList.Add(new UIPokedexSkillItem(item));
    }
    
}

//进化
public class UIPokedexTransferView : UIPokedexBaseView
{
    UIModel model;
    UITexture ModelTexture;
    UILabel CardName;
    public UIPokedexTransferView(GameObject go)
        : base(go)
    {

    }

    public override void OnBindElements()
    {
        ModelTexture = GameObjectUtil.FindChildComponent<UITexture>(go, "modelpanel/model");
        CardName = GameObjectUtil.FindChildComponent<UILabel>(go, "TranName/Label");
    }

    public override void UpdateView()
    {
        // Clears any previous model before building the new target's.
        ModelDestroy();
        // Follows super_evolution_id to the evolution config, then its cardTarget to the card
        // whose name and model are shown.
        CardEvolutionCfg evo = BaseCfgHelper<CardEvolutionCfgHelper, CardEvolutionCfg>.instance.GetCfg(curCfg.super_evolution_id);
        CardCfg cfg = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(evo.cardTarget);
        CardName.text = cfg.name;
        model = new UIModel(cfg, false);
        ModelTexture.mainTexture = model.modelTexture;
    }

    public void ModelDestroy()
    {
        if (model != null)
        {
            // The texture is cleared before destroying the model, so the UI never points at a
            // destroyed texture.
            ModelTexture.mainTexture = null;
            model.Destroy();
            model = null;
        }
    }

    public override void HideView()
    {
        base.HideView();
        ModelDestroy();
    }
}

//模型
public class UIPokedexCardInfoView : UIPokedexBaseView
{
     /// <summary>
     /// The panel reads this model for background clicks and drags; it is null after ModelDestroy.
     /// </summary>
     internal UIModel CardModel;
     UITexture ModelTexture;
     UISprite CardOccupation;
     UISprite CardAttribute;
     UILabel CardName;
    List<GameObject> StarList = new List<GameObject>();

    public UIPokedexCardInfoView(GameObject go)
        : base(go)
    {

    }

    public override void OnBindElements()
    {
        ModelTexture = GameObjectUtil.FindChildComponent<UITexture>(go, "model");
        CardOccupation = GameObjectUtil.FindChildComponent<UISprite>(go, "occupation/Sprite");
        CardAttribute = GameObjectUtil.FindChildComponent<UISprite>(go, "StarsAndName/Attribute");
        CardName = GameObjectUtil.FindChildComponent<UILabel>(go, "StarsAndName/NameLabel");

        Transform transtars = GameObjectUtil.FindChildTrans(go, "StarsAndName/Stars");
        for (int i = 0; i < transtars.childCount; i++)
        {
            StarList.Add(GameObjectUtil.FindChildGO(transtars, "Star" + i));
        }
    }

    public override void UpdateView()
    {
        ModelDestroy();
        CardModel = new UIModel(curCfg, true);
        ModelTexture.mainTexture = CardModel.modelTexture;
        CardOccupation.spriteName = CardUtil.GetCareerIcon(curCfg.career);
        CardAttribute.spriteName = CardUtil.GetElementIcon(curCfg.element);
        CardName.text = curCfg.name;

        // Always shows one star: the first loop activates Star0 and the second hides the rest.
        SetStar(1);
    }

    private void SetStar(int starNum)
    {
        for (int i = 0; i < starNum; i++)
        {
            StarList[i].SetActive(true);
        }
        for (int i = starNum; i < StarList.Count; i++)
        {
            StarList[i].SetActive(false);
        }
    }

    public override void HideView()
    {
        base.HideView();
        ModelDestroy();
    }

    public void ModelDestroy()
    {
        if (CardModel != null)
        {
            ModelTexture.mainTexture = null;
            CardModel.Destroy();
            CardModel = null;
        }
    }
}
