using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.GambleView.ViewModel
{
    /// <summary>
    /// BetTipViewModel
    /// </summary>
    public class BetTipViewModel : ViewModelBase
    {
        #region 字段

        /// <summary>
        /// 显示模式
        /// </summary>
        private TipShowModel _showModel;

        #endregion

        #region 属性

        /// <summary>
        /// 显示模式
        /// </summary>
        public TipShowModel ShowModel
        {
            get { return _showModel; }
            // Set raises the change notification, so the bound tip view updates when the mode
            // changes.
            set { Set(() => ShowModel, ref _showModel, value); }
        }
        #endregion

        #region Functions

        /// <summary>
        /// BetTipViewModel 构造
        /// </summary>
        public BetTipViewModel()
        {
        }
        #endregion

        #region 参数定义
        /// <summary>
        /// 要显示的模式
        /// </summary>
        public enum TipShowModel
        {
            /// <summary>
            /// 成功
            /// </summary>
            TipModel_Success,
            /// <summary>
            /// 乐币不足
            /// </summary>
            TipModel_NoMoney,
            /// <summary>
            /// 失败
            /// </summary>
            TipModel_Failed,
            /// <summary>
            /// 赔率变更
            /// </summary>
            TipModel_OddsChanged,
            /// <summary>
            /// 赔率不足
            /// </summary>
            TipModel_OddsNoEnough,
            /// <summary>
            /// 您还没有参与本场竞猜
            /// </summary>
            TipModel_NoBet,
            /// <summary>
            /// 正在等待竞猜结果
            /// </summary>
            TipModel_WaitForResult,
            /// <summary>
            /// 等待竞猜结果超时
            /// </summary>
            TipModel_ResultTimeout,
            /// <summary>
            /// 下注成功
            /// </summary>
            TipModel_BetSuccess,
            /// <summary>
            /// 统计服务器维护
            /// </summary>
            TipModel_GambleMaintain,
        }
        #endregion
    }
}
