/*
 * Defines the JSON payload shapes for the Role module. The SVo classes are read by Util.ToObject
 * in UIRoleReception, and the CVo classes are sent by UIRoleRequest. Classes deriving from
 * CommonResult get their result field from it. RequestAddCouponSVo has no result at all.
 */
using UnityEngine;

namespace UIRoleNetVo
{
    public class RolePingSVo
    {
        /// <summary>
        /// Stored as TimerManager.serviceTime when the ping reply arrives.
        /// </summary>
        public long last_packate_time;
    }

    public class NotifyLeaveGameSVo
    {
        /// <summary>
        /// UIRoleReception handles 1 and 2 separately and gives every other value the third text
        /// key.
        /// </summary>
        public int leaveType;
    }

    public class BuyPowerMaxSVo
    {
        public EResultCode result;
        public int powerMax;
    }

    public class RequestAddPowerSVo
    {
        public EResultCode result;
        /// <summary>
        /// A value of zero or less stops the repeating add-power request. Otherwise the gap from
        /// serviceTime becomes the timer delay.
        /// </summary>
        public long nextAddPowerTime;
    }

    public class ChangePlayerIconSVo : CommonResult
    {
        public string icon;
    }

    public class ChangePlayerTitleSVo : CommonResult
    {
        public string title;
    }

    public class ChangePlayerNameSVo : CommonResult
    {
        public string name;
    }

    public class PushRoleParamSVo
    {
        public ParamChangeType paramType;
        /// <summary>
        /// Kept as text. The reception parses it to an int or stores it directly, depending on
        /// paramType.
        /// </summary>
        public string paramValue;
    }

    public class SaveGuideIdCVo
    {
        /// <summary>
        /// 新手引导ID
        /// </summary>
        public string guide;
    }

    public class IosDeliverOrderCVo
    {
        public int order_id;
        public string receipt;
    }

    public class RequestAddCouponSVo
    {
        /// <summary>
        /// A value of zero or less ends the coupon request cycle.
        /// </summary>
        public long nextAddCouponTime;
    }
}
