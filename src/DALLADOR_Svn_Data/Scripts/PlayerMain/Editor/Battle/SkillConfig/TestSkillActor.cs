/*
 * Test actor placed on the grid by integer x and y and a direction d. On Start it attaches an
 * HActorAnimator to its child Animator, hides its shadow, scales itself to 0.8 and applies its
 * position and rotation.
 */
using UnityEngine;

public class TestSkillActor : MonoBehaviour
{
    public int x;
    public int y;
    public int d;

    public Vector2 vector2
    {
        get
        {
            return new Vector2(x, y);
        }
    }

    public battle.HActorAnimator actorAnimator;
    protected Animator animator;

    public bool eva;//被闪避及抵挡

    void Start()
    {
        animator = GetComponentInChildren<Animator>();
        actorAnimator = gameObject.AddComponent<battle.HActorAnimator>().Init(animator);
        transform.Find("shadow").gameObject.SetActive(false);
        transform.localScale = Vector3.one * 0.8f;
        SetPositionChanged();
    }

    /// <summary>
    /// 根据X,Y设置位置和方向
    /// </summary>
    public virtual void SetPositionChanged()
    {
        // Each cell centre sits half a unit below its index, so x=3, y=2 maps to (2.5, 0, 1.5).
        // The direction turns in 90 degree steps, so d=1 gives 90 degrees.
        transform.localPosition = new Vector3(x - 0.5f, 0, y - 0.5f);

        transform.localRotation = Quaternion.Euler(new Vector3(0, d * 90, 0));
    }
}
