/*
 * Reveals summoned actors one at a time. Each is shown, marked as moved and optionally given
 * camera focus, and the next follows after the delay through the battle timer. Null entries are
 * skipped at once, and after the last actor the finish callback runs; an empty list calls it
 * immediately. The instance holds the progress, so it runs one summon at a time.
 */
using System.Collections.Generic;

namespace battle
{
    public class HBattleSummonActor
    {
        private Handler finishCallback;
        private List<HBattleActor> actorList;
        private bool cameraTarget;
        private int index;
        private int delay;

        public void Summon(HBattleActor actor, Handler mFinishCallback, bool mCameraTarget, int mDelay = 500)
        {
            List<HBattleActor> list = new List<HBattleActor>();
            list.Add(actor);

            Summon(list, mFinishCallback, mCameraTarget, mDelay);
        }

        public void Summon(List<HBattleActor> mActorList, Handler mFinishCallback, bool mCameraTarget, int mDelay = 500)
        {
            actorList = mActorList;
            finishCallback = mFinishCallback;
            cameraTarget = mCameraTarget;
            delay = mDelay;
            // index counts entries taken from the list, null ones included.
            index = 0;

            NextActor();
        }

        void NextActor()
        {
            if (index >= actorList.Count)
            {
                PlayFinish();

                return;
            }

            HBattleActor nextActor = actorList[index];
            ++index;
            NextActor(nextActor);
        }

        void NextActor(HBattleActor nextActor)
        {
            if (nextActor == null)
            {
                NextActor();

                return;
            }

            HBattleActorUtil.ShowHideActor(nextActor, true);
            nextActor.SetPositionChanged();
            
            if (cameraTarget)
            {
                MessageCenter.PostMessage(EMessage.Battle_Camera_Focus, nextActor.actorInfo.vector2);
            }

            // DoOnce calls the parameterless NextActor, which takes the next entry.
            HBattleMap.timeMgr.DoOnce(delay, NextActor);
        }

        void PlayFinish()
        {
            if(finishCallback != null)
            {
                finishCallback();
            }
        }
    }
}
