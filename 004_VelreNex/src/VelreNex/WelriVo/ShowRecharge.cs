using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// 嗨币充值 Bark
    /// </summary>
    public class ShowRecharge : JceStruct
    {
        /// <summary>
        /// <see cref="ShowType"/>
        /// </summary>
        public int iMode { get; set; } = 1;

        /// <summary>
        /// <see cref="RechargeType"/>
        /// </summary>
        public int iType { get; set; } = 3;

        /// <summary>
        ///  嗨币充值地址
        /// </summary>
        public string sPayUrl { get; set; } = "";

        /// <summary>
        /// Id fields below are written as a fixed tag, so their wire position is set by the tag
        /// number, not by declaration order.
        /// </summary>
        public long lPid { get; set; }

        public int iGameId { get; set; }

        public long SelectPid { get; set; }

        public bool bShowPackage { get; set; }

        /// <summary>
        /// Every field is optional on read, so a missing tag keeps the current value; iMode stays 1
        /// and iType stays 3 unless the sender overrides them.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iMode = _is.Read(iMode, 0, false);
            iType = _is.Read(iType, 1, false);
            lPid = _is.Read(lPid, 2, false);
            iGameId = _is.Read(iGameId, 3, false);
            // sPayUrl has tag 4 although it is declared third; the tag, not the property order,
            // must match the peer.
            sPayUrl = _is.Read(sPayUrl, 4, false);
            SelectPid = _is.Read(SelectPid, 5, false);
            bShowPackage = _is.Read(bShowPackage, 6, false);
        }

        /// <summary>
        /// Tags 0 to 6 must stay in step with ReadFrom; renumbering one breaks every peer that
        /// still uses the old layout.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMode, 0);
            _os.Write(iType, 1);
            _os.Write(lPid, 2);
            _os.Write(iGameId, 3);
            // The third argument marks the string as required when writing, so sPayUrl must not be
            // null here; the empty default keeps that true.
            _os.Write(sPayUrl, 4, true);
            _os.Write(SelectPid, 5);
            _os.Write(bShowPackage, 6);
        }

        /// <summary>
        /// Values travel as plain ints in iType, so the numbers here must not be reordered;
        /// GoldBean is 1 and each later member counts up by one.
        /// </summary>
        public enum RechargeType : int
        {
            /// <summary>
            /// iType为1，代表扫码支付 金豆
            /// </summary>
            GoldBean = 1,

            /// <summary>
            /// iType为2，代表扫码支付 银豆
            /// </summary>
            SilverBean,

            /// <summary>
            /// iType为3，代表嗨币
            /// </summary>
            HYCoin,

            /// <summary>
            /// iType为4，代表礼包
            /// </summary>
            Package
        }

        /// <summary>
        /// iMode carries these as raw ints; adding a member is safe only if existing numbers are
        /// left unchanged.
        /// </summary>
        public enum ShowType : int
        {
            /// <summary>
            /// 展示充值
            /// </summary>
            Recharge = 1,

            /// <summary>
            /// 开通王爵
            /// </summary>
            Aristocrat = 2,

            /// <summary>
            /// 开通贵族
            /// </summary>
            Guard = 3,

            /// <summary>
            /// 开通紫钻
            /// </summary>
            OpenSuperFans = 4,

            /// <summary>
            /// 开通紫钻,ios用。
            /// 咱UI不一样。
            /// </summary>
            OpenSuperFansBefore = 5,

            /// <summary>
            /// 坐骑、守护勋章
            /// </summary>
            MountCenter = 6,

            /// <summary>
            /// 付费直播间支付弹窗
            /// </summary>
            PayLiveRoom = 7,
            /// <summary>
            /// 打开背包 -1
            /// </summary>
            Package = 8,
            /// <summary>
            /// 粉丝牌规则
            /// </summary>
            FansBadgeRule = 9,

            /// <summary>
            /// 守护排行榜
            /// </summary>
            GuardHallOfFame = 10,

            /// <summary>
            /// 开超Plus
            /// </summary>
            OpenSuperFansPlus = 11, 
            
            /// <summary>
            /// 主播周星
            /// </summary>
            WeekStarRank = 12


        }
    }
}
