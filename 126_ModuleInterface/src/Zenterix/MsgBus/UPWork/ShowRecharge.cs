namespace Zenterix.MsgBus.UPWork
{
    /// <summary>
    /// Asks the recharge module (Zenterix.ReCharge) to open one of its windows; posted on the
    /// UIDispatcher under its full type name by DispatcherProxy.ShowToRecharge.
    /// </summary>
    public class ShowRecharge
    {
        public ShowType iMode { get; set; } = ShowType.SHOW_RECHARGE;
        public RechargeType iType { get; set; } = RechargeType.All;

        /// <summary>
        /// The same window numbers as the plug-in generation's iMode (1 recharge, 2 noble, 3 guard,
        /// 4 super fans).
        /// </summary>
        public enum ShowType
        {
            SHOW_RECHARGE = 1,
            SHOW_NOBLE = 2,
            SHOW_GUARD = 3,
            SHOW_OPEN_SUPERFANS = 4,
            Gold = SHOW_RECHARGE,
            Noble = SHOW_NOBLE,
            Normal = SHOW_RECHARGE,
            Recharge = SHOW_RECHARGE,
            // 085's names: the badge icon's recharge, the super fans page, the noble page (from the card and the rank).
            ShowType_Recharge_ByIcon = SHOW_RECHARGE,
            empbt_court_new_badge = SHOW_OPEN_SUPERFANS,
            isZenterix = SHOW_NOBLE,
            NobleRoomRanking = SHOW_NOBLE,
            // 100's (the room extras') recharge calls: each opens the recharge window.
            DisplayRechargeWindow = SHOW_RECHARGE,
            Left = SHOW_RECHARGE,
            kLive = SHOW_RECHARGE,
            RECHARGE_ONLY_INDIAN = SHOW_RECHARGE,
            // 159's guru order (too few coins to pay).
            RECHARGE = SHOW_RECHARGE,
        }

        /// <summary>
        /// The page the recharge window opens (its "type" argument); the code names no values, so
        /// they follow the product types the guard page sends (2 guard, 3 guard king).
        /// </summary>
        public enum RechargeType
        {
            All = 1,
            Guard = 2,
            GuardKing = 3,
            Recharge = All,
            MasterSuperFans = 4,
            supervip = MasterSuperFans,
            RechargeType_Active = All,
            bMonthPresent = All,
            Noble = All,
            // 100's (the room extras') recharge calls name no page of their own: the whole recharge page.
            kRechargeFromUnKnow = All,
            BannerBean = All,
            Coins = All,
            kCar = All,
            RECHARGE_TYPE_BUY_BADGE = All,
            CURRENT_COIN = All,
        }
    }
}
