/*
 * Keeps the render queue of every child renderer tied to the draw call of the nearest parent
 * UIWidget, so effects draw just in front of or behind that widget. The target is looked up lazily
 * each FixedUpdate, and materials are touched only when the computed queue changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EffectControl : MonoBehaviour
{
    public enum RenderType
    {
        FRONT,
        BACK,
    }

    public UIWidget m_target;
    public RenderType m_type;
    public int m_depth;

    private Renderer[] _renderers;
    private int _lastQueue = 0;

    void Awake()
    {
        _renderers = GetComponentsInChildren<Renderer>();
    }

    void FixedUpdate()
    {
        if (m_target == null)
        {
            m_target = NGUITools.FindInParents<UIWidget>(this.gameObject);
        }
        if (m_target == null)
        {
            return;
        }

        if (m_target.drawCall == null)
        {
            return;
        }

        if (_renderers == null)
        {
            return;
        }

        int queue = m_target.drawCall.finalRenderQueue;
        // FRONT adds m_depth and BACK subtracts it: a draw call queue of 3000 with depth 2 gives
        // 3002 or 2998.
        queue += m_type == RenderType.FRONT ? m_depth : -m_depth;

        // _lastQueue starts at 0, so the first non-zero result is always written.
        if (_lastQueue != queue)
        {
            _lastQueue = queue;

            foreach (Renderer r in _renderers)
            {
                r.material.renderQueue = _lastQueue;
            }
        }
    }
}
