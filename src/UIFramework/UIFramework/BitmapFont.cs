using UnityEngine;

/// <summary>
/// 美术字（伤害数字、倒计时）
/// </summary>
public class BitmapFont : UILabel
{
    /// <summary>
    /// 文字对齐的根节点，特效以它为渲染目标
    /// </summary>
    public Transform alignRoot
    {
        get { return transform; }
    }
}
