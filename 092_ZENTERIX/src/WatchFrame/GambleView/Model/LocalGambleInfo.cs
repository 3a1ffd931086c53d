/*
 * Holds the client-side state of one gamble for binding: id, state, starter, the A and B units
 * with their names, odds and staked totals, the winner, the settlement result and countdowns. As
 * an MvvmLight ViewModelBase, properties written through Set raise PropertyChanged only when the
 * new value differs. The plain auto-properties and the public field raise nothing, so a bound view
 * does not see later changes to them.
 */
using GalaSoft.MvvmLight;

namespace Zenterix.WatchFrame.GambleView.Model
{
    /// <summary>
    /// 本地數據model
    /// </summary>
    public class LocalGambleInfo : ViewModelBase
    {
        //玩法id
        public int GambleId { get; set; }

        //玩法状态
        private int _gambleState = 1;
        /// <summary>
        /// Starts at 1 rather than 0, so a fresh instance reports that state before any server data
        /// arrives.
        /// </summary>
        public int GambleState
        {
            get
            {
                return _gambleState;
            }
            set
            {
                // nameof keeps the notified name in step with the property if it is renamed.
                Set(nameof(GambleState), ref _gambleState, value);
            }
        }

        //发起者uid
        private long _gambleStarterUid;
        public long GambleStarterUid
        {
            get
            {
                return _gambleStarterUid;
            }
            set
            {
                Set(nameof(GambleStarterUid), ref _gambleStarterUid, value);
            }
        }

        //游戏开始UTC时间
        public long GambleStartTime { get; set; }

        //玩法名称
        public string GambleName { get; set; } = "";

        /// <summary>
        /// Starts empty and notifies on change, unlike GambleName, which is a plain property.
        /// </summary>
        private string _gambleNameIndex = "";
        public string GambleNameIndex
        {
            get
            {
                return _gambleNameIndex;
            }
            set
            {
                Set(nameof(GambleNameIndex), ref _gambleNameIndex, value);
            }
        }

        //游戏简介
        public string GambleDesc { get; set; } = "";

        //游戏发起人积分总收入
        public int StarterTotalGamble { get; set; }

        //游戏发起人未结算积分
        public int StarterUnCloseGamble { get; set; }

        //游戏发起人积分
        public int StarterCreditValue { get; set; }

        //发起人对应的兑换比例
        public int ExchangeCredit { get; set; }

        /// <summary>
        /// BetType is a plain auto-property; changing it after binding does not refresh the view.
        /// </summary>
        public int BetType { get; set; }

        private int _unitAId;
        public int UnitAId
        {
            get
            {
                return _unitAId;
            }
            set
            {
                Set(nameof(UnitAId), ref _unitAId, value);
            }
        }

        private int _unitBId;
        public int UnitBId
        {
            get
            {
                return _unitBId;
            }
            set
            {
                Set(nameof(UnitBId), ref _unitBId, value);
            }
        }

        private string _unitAName = "";
        public string UnitAName
        {
            get
            {
                return _unitAName;
            }
            set
            {
                Set(nameof(UnitAName), ref _unitAName, value);
            }
        }

        private string _unitBName = "";
        public string UnitBName
        {
            get
            {
                return _unitBName;
            }
            set
            {
                Set(nameof(UnitBName), ref _unitBName, value);
            }
        }

        private int _unitAOdd;
        public int UnitAOdd
        {
            get
            {
                return _unitAOdd;
            }
            set
            {
                Set(nameof(UnitAOdd), ref _unitAOdd, value);
            }
        }

        private int _unitBOdd;
        public int UnitBOdd
        {
            get
            {
                return _unitBOdd;
            }
            set
            {
                Set(nameof(UnitBOdd), ref _unitBOdd, value);
            }
        }

        //对应总体的投入积分
        private long _unitAPeanum;
        /// <summary>
        /// Staked totals are long while odds are int, so totals beyond int range still fit.
        /// </summary>
        public long UnitAPeanum
        {
            get
            {
                return _unitAPeanum;
            }
            set
            {
                Set(nameof(UnitAPeanum), ref _unitAPeanum, value);
            }
        }

        private long _unitBPeanum;
        public long UnitBPeanum
        {
            get
            {
                return _unitBPeanum;
            }
            set
            {
                Set(nameof(UnitBPeanum), ref _unitBPeanum, value);
            }
        }

        /// <summary>
        /// Defaults to 0 and is not tied to UnitAId or UnitBId by this class; any check that it
        /// names one of them is left to the consumer.
        /// </summary>
        private int _winnerUnitId;
        public int WinnerUnitId
        {
            get
            {
                return _winnerUnitId;
            }
            set
            {
                Set(nameof(WinnerUnitId), ref _winnerUnitId, value);
            }
        }

        #region 结算结果
        /// <summary>
        /// GambleReslut is spelled this way in the notification name too, so XAML bindings must use
        /// the same spelling.
        /// </summary>
        private int _gambleReslut;
        public int GambleReslut
        {
            get
            {
                return _gambleReslut;
            }
            set
            {
                Set(nameof(GambleReslut), ref _gambleReslut, value);
            }
        }

        private int _gameBetOffTime;
        public int GameBetOffTime
        {
            get
            {
                return _gameBetOffTime;
            }
            set
            {
                Set(nameof(GameBetOffTime), ref _gameBetOffTime, value);
            }
        }

        //离下注结束剩余秒数       
        private int _betOffLeaveTime;
        /// <summary>
        /// Notifies on every distinct value, so a countdown that decrements it each second raises
        /// one PropertyChanged per tick.
        /// </summary>
        public int BetOffLeaveTime
        {
            get
            {
                return _betOffLeaveTime;
            }
            set
            {
                Set(nameof(BetOffLeaveTime), ref _betOffLeaveTime, value);
            }
        }

        //离游戏结算后删除剩余秒数
        public int TotalBetOffLeaveTime;
        #endregion

        #region 申诉
        /// <summary>
        /// Defaults to true; as a plain auto-property, turning it off after binding is not pushed
        /// to the view.
        /// </summary>
        public bool EnableAppeal { get; set; } = true;
        #endregion
    }
}
