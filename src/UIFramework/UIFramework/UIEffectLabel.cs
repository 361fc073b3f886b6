/*
 * Label that animates integer changes. Setting value restarts a coroutine that moves the displayed
 * number linearly from what is shown now to the target over RollTime. If the object is inactive,
 * no coroutine is started and the target is shown at once.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 数字标签：设置 value 后数字在 0.5 秒内滚动到新值
/// </summary>
public class UIEffectLabel : UILabel
{
    private const float RollTime = 0.5f;

    private int target;

    private float shown;

    public int value
    {
        get { return target; }
        set
        {
            target = value;
            StopAllCoroutines();
            if (gameObject.activeInHierarchy)
                StartCoroutine(Roll());
            else
                Show(target);
        }
    }

    private IEnumerator Roll()
    {
        // Starting from shown rather than the old target keeps an interrupted roll continuous;
        // rolling from 0 to 100, the halfway frame shows 50.
        float from = shown;
        for (float t = 0f; t < RollTime; t += Time.deltaTime)
        {
            Show(from + (target - from) * t / RollTime);
            yield return null;
        }
        Show(target);
    }

    private void Show(float number)
    {
        shown = number;
        text = ((int)number).ToString();
    }
}
