using UnityEngine;

/// <summary>
/// 充值管理器
/// </summary>
public class RechargeMgr :MonoBehaviour
{
    /// <summary>
    /// Both Unity callbacks are empty, so this component has no per-frame behaviour.
    /// </summary>
    void Start()
    {
    }

    void Update()
    {

    }
}
