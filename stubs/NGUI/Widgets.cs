// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture) holding what they would draw, with UIAtlas, UIPanel and UIRoot.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public int depth;
    public int width = 100;
    public int height = 100;
    /// <summary>Nothing is rendered here, so a widget never gets a draw call.</summary>
    public UIDrawCall drawCall;

    public float alpha { get { return color.a; } set { color.a = value; } }
    public Vector2 localSize { get { return new Vector2(width, height); } }

    float finalAlpha
    {
        get
        {
            UIWidget parent = transform.parent != null ? transform.parent.GetComponentInParent<UIWidget>() : null;
            return parent != null ? parent.finalAlpha * alpha : alpha;
        }
    }
    public bool isVisible { get { return isActiveAndEnabled && finalAlpha > 0.001f; } }

    /// <summary>Where the pivot sits in the widget: (0,0) bottom left to (1,1) top right.</summary>
    internal static Vector2 PivotOffset(Pivot p)
    {
        int i = (int)p;
        return new Vector2(i % 3 * 0.5f, 1f - i / 3 * 0.5f);
    }

    public void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), (float)Math.Round(p.z));
    }

    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null) return;
        Vector2 o = PivotOffset(pivot);
        box.center = new Vector3((0.5f - o.x) * width, (0.5f - o.y) * height, 0f);
        box.size = new Vector3(width, height, 0f);
    }
}

public class UIDrawCall
{
    public int finalRenderQueue;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName;
    public UIAtlas atlas;
    [SerializeField] float fill = 1f;
    public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIAtlas : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
    public int depth;
}

public class UIRoot : MonoBehaviour
{
    public int manualWidth = 1280;
}
