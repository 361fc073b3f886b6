/*
 * Holds the plain data shapes of the training camp's network messages. The nested classes ending
 * in CVo carry only indexes, ids and counts. Most of those ending in SVo extend CommonResult and
 * return updated cards, indexes or rewards. GetTrainingInfoSVo is the state the other training
 * camp classes read for pass progress, opened boxes, on-battle cards and target line-ups.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITrainingCampNetVo
{
    private int trash;

    public int Trash
    {
        get
        {
            if (this.trash == 0)
            {
                return 0;
            }
            if (this.trash != 0)
            {
                return this.trash;
            }
            return 0;
        }
    }

    public class BattleCVo
    {
        public int index;
    }

    public class OpenBoxCVo
    {
        public int trainIndex;
    }

    public class SetBattleCardsCVo
    {
        public List<long> cardIds = new List<long>();
    }

    public class UseGoodsCVo
    {
        public long cardId;
        public int itemId;
        public int num;
    }

    public class SweepCVo
    {
        public int sweepIndex;
    }

    public class GetTrainingInfoSVo : CommonResult
    {
        /// <summary>
        /// Compared with pass indexes zone * 3 + 1 to zone * 3 + 3; a pass counts as open when
        /// currIndex is at least its index.
        /// </summary>
        public int currIndex;

        public int currResetCount;

        public int currStartIndex;

        /// <summary>
        /// Box indexes already opened; the panel and the zones test it for 3, 6 and 9.
        /// </summary>
        public List<int> getedBox = new List<int>();

        public List<CardVo> onBattleCards = new List<CardVo>();

        /// <summary>
        /// Indexed by zero-based pass index when a pass is pressed; a missing entry shows an empty
        /// target.
        /// </summary>
        public List<UITrainingCampNetVo.TrainTargetVo> myTragets = new List<UITrainingCampNetVo.TrainTargetVo>();

        public bool isSystemReset = true;
    }

    public class TrainTargetVo
    {
        public long provideId;

        public string provideName;

        public List<CardVo> cards = new List<CardVo>();
    }

    public class PushPassSVo
    {
        public int index;

        public bool isPass;

        public List<CardVo> onBattleCards = new List<CardVo>();
    }

    public class SetBattleCardsSVo : CommonResult
    {
        public List<CardVo> onBattleCards = new List<CardVo>();
    }

    public class OpenBoxSVo : CommonResult
    {
        public int trainIndex;

        public RewardResultVo resultVo;
    }

    public class UseGoodsSVo : CommonResult
    {
        public CardVo cardSVo;

        public int itemId;
    }

    public class SweepSVo : CommonResult
    {
        public int sweepIndex;

        public RewardResultVo reward;
    }
}
