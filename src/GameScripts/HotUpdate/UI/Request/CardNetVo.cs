/*
 * Groups the message shapes for card operations. Classes ending in CVo hold only ids, counts and
 * slot positions naming a card, skill slot, crystal cell or item. Classes ending in SVo hold
 * results. Most SVo classes derive from CommonResult and carry the updated CardVo or crystal list,
 * while TransferCardSVo and CardCompoundSVo carry their own result code field instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardNetVo
{
    public class AddStarCardCVo
    {
        public long card;
    }
    public class AdvanceCardCVo
    {
        public long card;
    }
    public class DeleteCardCVo
    {
        public long card;
    }
    public class TransferCardCVo
    {
        public long transferId;
    }

    public class UpgradeCardCVo
    {
        public long card;
        public int item;
        public int number;
    }

    public class CardSkillUpCVo
    {
        public long cardId;
        public int skillType;
    }

    public class CardSkillAdvanceCVo
    {
        public long cardId;
        public int skillType;
    }
    public class CardCompoundCVo
    {
        public int itemId;
    }
    public class UpCrystalDataCVo
    {
        /// <summary>
        /// area and grid locate the crystal cell, matching the fields of CrystalData.
        /// </summary>
        public long cardId;
        public int area;
        public int grid;
        public int itemId;
    }
    public class DownCrystalDataCVo
    {
        public long cardId;
        public int area;
        public int grid;
    }
    public class EatFoodCVo
    {
        public long cardId;
        public int itemId;
    }

    #region Scvo
    public class AddStarCardSVo: CommonResult
    {
        public CardVo cardSVo;
    }
    public class AdvanceCardSVo: CommonResult
    {
        public CardVo cardSVo;
    }

    public class CardListSVo : CommonResult
    {
        public List<CardVo> cardList;
    }

    public class DeleteCardSVo : CommonResult
    {
        public long card;
    }
    public class TransferCardSVo
    {
        public global::EResultCode error;
        public CardVo cardSVo;
        /// <summary>
        /// Two item id and count pairs, declared on one line.
        /// </summary>
        public int item_id1, item_num1, item_id2, item_num2;
    }

    public class UpgradeCardSVo : CommonResult
    {
        public CardVo cardSVo;
    }

    public class CardSkillUpSVo : CommonResult
    {
        public CardVo cardSVo;
    }

    public class CardSkillAdvanceSVo : CommonResult
    {
        public CardVo cardSVo;
    }
    public class CardCompoundSVo
    {
        public EResultCode result;
    }

    public class SynCardInfoSVo
    {
        /// <summary>
        /// Starts as an empty list, so it is not null unless it is overwritten.
        /// </summary>
        public List<CardVo> cardSVos = new List<CardVo>();
    }

    public class UpCrystalDataSVo : CommonResult
    {
        /// <summary>
        /// Initialised empty, like the list in DownCrystalDataSVo.
        /// </summary>
        public List<CrystalData> crystalVos =new List<CrystalData>();       
    }

    public class DownCrystalDataSVo : CommonResult
    {
        public List<CrystalData> crystalVos = new List<CrystalData>();
    }
    public class EatFoodSVo : CommonResult
    {
        public int effect;
    }
    #endregion
}
