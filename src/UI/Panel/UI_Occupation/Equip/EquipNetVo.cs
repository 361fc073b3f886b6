using System.Collections.Generic;
using LitJson;
using UIFramework;

/// <summary>
/// Request bodies (CVo) and response bodies (SVo). LitJson maps field names to JSON keys, so
/// renaming a field changes the message.
/// </summary>
public class EquipNetVo
{
    #region out
    /// <summary>
    /// 请求装备列表
    /// </summary>
    public class EquipPackageCVo { }

    /// <summary>
    /// 穿装备
    /// </summary>
    public class OnEquipCVO
    {
        public string uid;
        public EEquipSlot slots;
        public long CardId;
    }
    /// <summary>
    /// 装备合成
    /// </summary>
    public class EquipSysthesisCVo
    {
        public int equipId;
    }
    /// <summary>
    /// 装备强化
    /// </summary>
    public class EquipUpLvCVo
    {
        public string equipUId;
        public double upSuccess_p;
    }
    /// <summary>
    /// 装备升星
    /// </summary>
    public class EquipUpStarCVo
    {
        public string equipUId;
    }
    /// <summary>
    /// 装备分解
    /// </summary>
    public class EquipFenjieCVo
    {
        public string equipUId;
    }
    #endregion

    #region in
    /// <summary>
    /// 装备列表
    /// </summary>
    public class EquipPackageSVo
    {
        public int equipPackageNum;
        public List<Equipment> equipments;
    }

    public class EquipmentInfoSVo
    {
        public Equipment equipment;
    }

    /// <summary>
    /// 穿装备
    /// </summary>
    public class OnEquipSVO
    {
        public EResultCode result;
        public bool isEquip;
        public CardVo cardSVo;
    }

    /// <summary>
    /// 装备合成
    /// </summary>
    public class EquipSysthesisSVo
    {
        public EResultCode error;
        public bool isSuccess;
    }

    /// <summary>
    /// 装备强化
    /// </summary>
    public class EquipUpLvSVo
    {
        public EResultCode error;       //错误码
        public bool isSuccess;          //通知是否强化成功
    }

    /// <summary>
    /// 装备升星
    /// </summary>
    public class EquipUpStarSVo
    {
        public EResultCode error;       //错误码
        public bool isSuccess;          //通知是否升星成功
    }

    /// <summary>
    /// 装备分解
    /// </summary>
    public class EquipFenjieSVo
    {
        public EResultCode error;       //错误码
        public bool isSuccess;          //通知是否分解成功
        /// <summary>
        /// Identifies which equipment was decomposed.
        /// </summary>
        public string equipUId;         //分解装备id
    }
    #endregion
}
