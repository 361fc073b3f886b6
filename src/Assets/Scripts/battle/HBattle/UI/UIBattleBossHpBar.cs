/*
 * Shows a boss health bar split into ten equal layers, using NGUI sprites and labels found under
 * BossBlood. Start reads the maximum from HBattleBossMgr once. UpdateBossHp then derives from the
 * current value the remaining layer count, the fill of the top layer, and the colours of the top
 * and next layer.
 */
using UnityEngine;
using battle;

public class UIBattleBossHpBar : MonoBehaviour
{
    private UISprite HpUpLayer;
    private UISprite HpDownLayer;
    private UIEffectLabel CurHp;
    private UILabel MapHp;
    private UILabel LayerNum;
    private int maxHp;

    /// <summary>
    /// Colours chosen by layer index; UpdateBossHp reads entries index and index + 1.
    /// </summary>
    private int[][] colors = new int[][]
    {
        new int[]{245,49,76}, 
        new int[]{255,141,13}, 
        new int[]{230,234,62}, 
        new int[]{191,157,88}, 
        new int[]{62,93,234}, 
        new int[]{2,205,6}, 
        new int[]{0,232,178}, 
        new int[]{245,49,218}, 
        new int[]{162,62,234},
        new int[]{160, 160, 160},
        new int[]{53, 41, 28},
        new int[]{53, 41, 28}
    };

    void Start()
    {
        HpUpLayer = transform.Find("BossBlood/HpUpLayer").GetComponent<UISprite>();
        HpDownLayer = transform.Find("BossBlood/HpDownLayer").GetComponent<UISprite>();
        CurHp = transform.Find("BossBlood/CurHp").GetComponent<UIEffectLabel>();
        MapHp = transform.Find("BossBlood/MapHp").GetComponent<UILabel>();
        LayerNum = transform.Find("BossBlood/LayerNum").GetComponent<UILabel>();

        // maxHp is set only here, so UpdateBossHp must not run before Start; the CurHp null check
        // there covers that case.
        CurHp.value = maxHp = HBattleBossMgr.instance.bossMaxHp;
        MapHp.text = " / " + maxHp;
    }

    public void UpdateBossHp(int curHp)
    {
        if (CurHp == null)
            return;

        // Values above the maximum are clamped to it.
        curHp = Mathf.Min(curHp, maxHp);

        CurHp.value = curHp;

        // Example with maxHp 1000 and curHp 650: ceil(6.5) is 7, so index is 3 and the label reads
        // "x7". curHp 0 gives index 10 and "x0".
        int index = 10 - Mathf.CeilToInt((float)curHp / (float)maxHp * 10);
        LayerNum.text = "x" + (10 - index);

        // The top layer's fill is the remainder within one tenth, e.g. 650 % 100 / 100 is 0.5. An
        // exact multiple such as 700 gives 0, which is shown as a full layer of 1.
        float value = curHp % (maxHp / 10f) / (maxHp / 10f);
        HpUpLayer.fillAmount = value > 0 ? value : 1;
        HpUpLayer.color = ColorUtil.GetColor(colors[index][0], colors[index][1], colors[index][2]);
        HpDownLayer.color = ColorUtil.GetColor(colors[index + 1][0], colors[index + 1][1], colors[index + 1][2]);
    }
}
