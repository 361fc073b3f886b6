/*
 * Shows one result star. Show activates it, enables the success or failure child, zeroes the
 * widget's alpha and plays the scale tween forward.
 */
using UnityEngine;

namespace battle
{
    public class HUIStar : MonoBehaviour
    {
        private GameObject starSuccessed;
        private GameObject starFailed;

        private void Awake()
        {
            starSuccessed = transform.Find("Star Successed").gameObject;
            starFailed = transform.Find("Star Fialed").gameObject;
        }

        public void Show(bool successed, float delay)
        {
            gameObject.SetActive(true);
            starSuccessed.SetActive(successed);
            starFailed.SetActive(!successed);
            GetComponent<UIWidget>().alpha = 0;
            GetComponent<TweenScale>().PlayForward();
        }
    }
}
