using GalaSoft.MvvmLight;

namespace Zenterix.WatchFrame.GambleView.ViewModel
{
    /// <summary>
    /// 开种豆提示窗口，VM层数据
    /// </summary>
    public class BetTipViewModel : ViewModelBase
    {
        /// <summary>
        /// 提示窗口的几种tip类型
        /// </summary>
        public enum TipShowModel
        {
            /// <summary>
            /// The numeric values are implicit and follow declaration order, so inserting a member
            /// shifts every later value.
            /// </summary>
            TipModel_Success = 0, // 下注成功
            TipModel_NoMoney, //账户余额不足
            TipModel_Failed, //下注失败 [5次机会]
            TipModel_OddsChanged, //赔率变更，实为账户剩余额不足，误导用户
            TipModel_OddsNoEnough, //投注金额高于限制金额，实为账户剩余额不足，误导用户
            TipModel_NoBet, // 确认界面提示 暂无可下注的种豆
            TipModel_WaitForResult, //暂时停止下注 [等待5秒]
            TipModel_ResultTimeout, //50秒还未收到下注结果，显示结果查询失败
            TipModel_BetSuccess, //种豆下注成功
            TipModel_GambleMaintain, //当前种豆系统维护中 确认界面提示联系客服
        }

        private TipShowModel _showModel;

        public TipShowModel ShowModel
        {
            get { return _showModel; }
            // Set raises change notification only when the value actually changes, so bindings
            // refresh on each new mode.
            set { Set("ShowModel", ref _showModel, value); }
        }
    }
}
