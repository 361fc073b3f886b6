/*
 * Health bar that follows one actor. Init picks the boss or normal frame, sets the colour and
 * element icon, and starts with the bar full at max HP. SetHp records a target value and a step
 * size. Update moves the shown value toward the target by that step each frame and keeps the bar
 * over the actor's model top.
 */
using battle;
using UnityEngine;

namespace battle
{
    public class UIBattleActorHpItem : MonoBehaviour
    {
        private HBattleActor actor;
        private UISprite hpSprite;
        private UISprite elementFlag;
        private int oldHp;
        private int newHp;
        private int maxHp;
        private float hpSpeed;

        void Awake()
        {
        }

        public UIBattleActorHpItem Init(HBattleActor mActor)
        {
            if (mActor.actorInfo.isLargeBoss)
            {
                // Large bosses still get an item, but it starts hidden; the rest of setup still
                // runs.
                gameObject.SetActive(false);
            }
            actor = mActor;
            Transform typeTF = null;

            if (actor.actorInfo.IsBoss())
            {
                typeTF = transform.Find("IfBossHp");
            }
            else
            {
                typeTF = transform.Find("HPground");
            }
            typeTF.gameObject.SetActive(true);
          
            hpSprite = typeTF.Find("HP").GetComponent<UISprite>();
            elementFlag = typeTF.Find("ElementFlag").GetComponent<UISprite>();
            oldHp = actor.actorInfo.maxHp;
            maxHp = actor.actorInfo.maxHp;
            SetHpStyle();
            SetCareerStyle();
            return this;
        }

        public void SetHp(int mHp)
        {
            newHp = mHp;
            // The step is one twentieth of the gap, at least 1, so a change finishes in about 20
            // frames: going from 1000 to 400 gives a step of 30.
            hpSpeed = Mathf.Max(1, Mathf.Abs(newHp - oldHp)/20);
            actor.actorAnimator.HpState((float)newHp/(float)maxHp);
        }

        void Update()
        {
            if (Camera.main != null)
            {
                var v = Camera.main.WorldToScreenPoint(actor.modelTop.position);
                v.z = 0;
                v = UICamera.mainCamera.ScreenToWorldPoint(v);
                transform.position = v;
            }
            if (oldHp != newHp)
            {
                oldHp = (int)Mathf.MoveTowards(oldHp, newHp,hpSpeed);
                // A living actor's bar never drops below 2 percent; only an HP of 0 empties it.
                hpSprite.fillAmount = Mathf.Max((float) oldHp/actor.actorInfo.maxHp,newHp ==0?0: 0.02f);
            }
        }

        void SetHpStyle()
        {
            // Our source actors get one colour and our other actors another; enemies get a third.
            // Any other actor keeps the prefab's sprite.
            if (actor.actorInfo.isOur && actor.actorInfo.IsSource())
            {
                hpSprite.spriteName = "人物血条蓝";
            }
            else if(actor.actorInfo.isOur && !actor.actorInfo.IsSource())
            {
                hpSprite.spriteName = "人物血条绿";
            }
            else if (actor.actorInfo.isEnemy)
            {
                hpSprite.spriteName = "人物血条红";
            }
        }

        void SetCareerStyle()
        {
           if (actor.actorInfo != null)
            {
                elementFlag.spriteName = CardUtil.GetElementIcon(actor.actorInfo.ElementType());
            }
        }


    }
}
