/*
 * Shows one battle dialogue panel with a speaker name, localized text and a half-body texture,
 * then hides it and runs a finish callback. Show creates the panel once under the battle map and
 * reuses it through a static instance. The panel hides on the next touch end or mouse release, or
 * when the 5000 timer set on scaleTimeMgr fires. Both paths go through the static Hide.
 */
using UnityEngine;

namespace battle
{
    public class HUIPlotText : MonoBehaviour
    {
        private UILabel nameLabel;
        private UILabel contentLabel;
        private UITexture textureIcon;

        /// <summary>
        /// Callback that Hide runs. Each Show replaces it, and it is not cleared afterwards, so
        /// every Hide call until the next Show runs it again.
        /// </summary>
        private Handler finishHandler;

        /// <summary>
        /// Null until the first Show creates the panel. After that, every Show reuses the same
        /// object.
        /// </summary>
        private static HUIPlotText _instance;

        void Awake()
        {
            // Transform.Find returns null for a missing path, which makes GetComponent throw here.
            // These child paths must match the UI_PlotShowText prefab.
            nameLabel = transform.Find("PlotShowText/SpriteBG/LabelName").GetComponent<UILabel>();
            contentLabel =transform.Find("PlotShowText/SpriteBG/LabelText").GetComponent<UILabel>();
            textureIcon = transform.Find("PlotShowText/SpriteBG/SpriteIcon").GetComponent<UITexture>();
        }

        void ShowText(HBattleActorInfo actorInfo, string text)
        {
            nameLabel.text = Language.text(actorInfo.Name());
            contentLabel.text = Language.text(text);
            textureIcon.mainTexture = HBattleResCache.LoadTexture(actorInfo.HalfBody());


            // The timer only calls Hide. Hide removes this handler first, so closing the panel
            // with a tap cancels the pending timer.
            HBattleMap.scaleTimeMgr.DoOnce(5000, Hide, false, new object[0]);
        }

        private void Update()
        {
            // Unity calls Update only while the panel is active. Any tap or click after Show
            // closes it early.
            if ((Input.touchCount>0&&Input.GetTouch(0).phase==TouchPhase.Ended)||Input.GetMouseButtonUp(0))
            {
                Hide();
            }
        }

        public static void Hide()
        {
            // Taking Hide off the timer first stops it from firing again after a tap, which would
            // run finishHandler a second time.
            HBattleMap.scaleTimeMgr.RemoveHandler(Hide);
            if (_instance != null)
            {
                _instance.gameObject.SetActive(false);
            }
            if(_instance != null && _instance.finishHandler != null)
            {
                _instance.finishHandler.Invoke();
            }
        }

        public static void Show(HBattleActorInfo actorInfo, string text, Handler mFinishHandler)
        {
            if (_instance == null)
            {
                GameObject plotTextObj = HBattleResCache.LoadUIPrefab("UI_Battle/UI_PlotShowText");
                _instance = GameObjectUtil.AddChild(HBattleMapUtil.GetBattleMapTf.gameObject, plotTextObj).AddComponent<HUIPlotText>();
                // In plot edit mode, only the direct children move to the "UI" layer. Deeper
                // descendants keep their layer.
                if (PureSingleton<HBattlePlotMgr>.instance.isPlotEdit)
                {
                    int count = _instance.transform.childCount;
                    for (int i = 0; i <count; i++)
                    {
                        _instance.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer("UI");
                    }
                }
            }
            _instance.gameObject.SetActive(true);

            // The handler is set before ShowText schedules the timer, so the timed Hide uses this
            // call's handler.
            _instance.finishHandler = mFinishHandler;
            _instance.ShowText(actorInfo, text);
        }
    }
}
