/*
 * Holds one guessing round as a bindable object. Each value the view must follow live is a
 * property whose setter goes through ViewModelBase.Set. The start time, name, description, starter
 * statistics, appeal flag and bet type are plain auto-properties, so reassigning them after
 * display refreshes no binding. TotalBetOffLeaveTime is a public field rather than a property, so
 * it raises nothing. LocalGroupGambleInfo only wraps one of these rounds as SilverGamble, which is
 * null until assigned and does not notify when replaced.
 */
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.GambleView.Model
{
    /// <summary>
    /// 竞猜信息
    /// </summary>
    public class LocalGambleInfo : ViewModelBase
    {
        /// <summary>
        /// Starts at 1 rather than the int default of 0, so a new instance reports that state
        /// before any data is copied in.
        /// </summary>
        private int _gambleState = 1;
        /// <summary>
        /// 竞猜id
        /// </summary>
        public int GambleId { get; set; }
        /// <summary>
        /// 竞猜状态
        /// </summary>
        public int GambleState
        {
            get
            {
                return _gambleState;
            }
            set
            {
                // Set receives the property name as a string, so that string must be renamed
                // together with the property for bindings to keep refreshing.
                Set<int>("GambleState", ref _gambleState, value);
            }
        }

        /// <summary>
        /// 竞猜发起者账号
        /// </summary>
        private long _gambleStarterUid = 0;
        /// <summary>
        /// Notifies like GambleState, unlike the plain auto-properties that follow it.
        /// </summary>
        public long GambleStarterUid
        {
            get
            {
                return _gambleStarterUid;
            }
            set
            {
                Set<long>("GambleStarterUid", ref _gambleStarterUid, value);
            }
        }

        /// <summary>
        /// 竞猜开始时间
        /// </summary>
        public long GambleStartTime { get; set; } = 0;
        /// <summary>
        /// 竞猜名称
        /// </summary>
        public string GambleName { get; set; } = "";

        /// <summary>
        /// 竞猜名称索引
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
                Set<string>("GambleNameIndex", ref _gambleNameIndex, value);
            }
        }

        /// <summary>
        /// 竞猜内容
        /// </summary>
        public string GambleDesc { get; set; } = "";

        /// <summary>
        /// 竞猜发起者总竞猜次数
        /// </summary>
        public int StarterTotalGamble { get; set; } = 0;
        /// <summary>
        /// 竞猜发起者未关闭竞猜次数
        /// </summary>
        public int StarterUnCloseGamble { get; set; } = 0;

        /// <summary>
        /// 竞猜发起者剩余的信用值
        /// </summary>
        public int StarterCreditValue { get; set; } = 0;

        /// <summary>
        /// 竞猜发起者兑换系数
        /// </summary>
        public int ExchangeCredit { get; set; } = 0;

        /// <summary>
        /// 是否开启申请仲裁
        /// </summary>
        public bool EnableAppeal { get; set; } = true;

        /// <summary>
        /// 押注类型
        /// </summary>
        public int BetType { get; set; }

        /// <summary>
        /// 竞猜玩法A
        /// </summary>
        public int UnitAId
        {
            // Reads a backing field that is declared further down the class, next to _unitBId.
            get
            {
                return _unitAId;
            }
            set
            {
                Set<int>("UnitAId", ref _unitAId, value);
            }
        }

        /// <summary>
        /// 竞猜玩法B
        /// </summary>
        public int UnitBId
        {
            get
            {
                return _unitBId;
            }
            set
            {
                Set<int>("UnitBId", ref _unitBId, value);
            }
        }

        /// <summary>
        /// 竞猜玩法名称A
        /// </summary>
        private string _unitAName = "";
        public string UnitAName
        {
            get
            {
                return _unitAName;
            }
            set
            {
                Set<string>("UnitAName", ref _unitAName, value);
            }
        }

        /// <summary>
        /// 竞猜玩法名称B
        /// </summary>
        private string _unitBName = "";
        public string UnitBName
        {
            get
            {
                return _unitBName;
            }
            set
            {
                Set<string>("UnitBName", ref _unitBName, value);
            }
        }

        /// <summary>
        /// These fields are not initialised explicitly, so both ids read 0 until their setters run.
        /// </summary>
        private int _unitAId;
        private int _unitBId;

        /// <summary>
        /// 竞猜玩法赔率A
        /// </summary>
        private int _unitAOdd;
        /// <summary>
        /// Odds are stored as int, the same type LocalBetModel.BetOdds and LocalBuyBetModel.BetOdds
        /// use, so a value copies between them without conversion.
        /// </summary>
        public int UnitAOdd
        {
            get
            {
                return _unitAOdd;
            }
            set
            {
                Set<int>("UnitAOdd", ref _unitAOdd, value);
            }
        }

        /// <summary>
        /// 竞猜玩法赔率B
        /// </summary>
        private int _unitBOdd;
        public int UnitBOdd
        {
            get
            {
                return _unitBOdd;
            }
            set
            {
                Set<int>("UnitBOdd", ref _unitBOdd, value);
            }
        }


        /// <summary>
        /// 玩法A当前下注数
        /// </summary>
        private long _unitAPeanum;
        /// <summary>
        /// Bet totals are long, while odds and ids are int, so totals beyond int's range of about
        /// 2.1 billion still fit. BeansCountToString parses with Convert.ToInt64 and so handles the
        /// full range.
        /// </summary>
        public long UnitAPeanum
        {
            get
            {
                return _unitAPeanum;
            }
            set
            {
                Set<long>("UnitAPeanum", ref _unitAPeanum, value);
            }
        }

        /// <summary>
        /// 玩法B当前下注数
        /// </summary>
        private long _unitBPeanum;
        public long UnitBPeanum
        {
            get
            {
                return _unitBPeanum;
            }
            set
            {
                Set<long>("UnitBPeanum", ref _unitBPeanum, value);
            }
        }

        /// <summary>
        /// 竞猜结果类型
        /// </summary>
        private int _gambleReslut = 0;
        /// <summary>
        /// The spelling GambleReslut is used both for the property and for the string passed to
        /// Set, and bindings must use it exactly as written.
        /// </summary>
        public int GambleReslut
        {
            get
            {
                return _gambleReslut;
            }
            set
            {
                Set<int>("GambleReslut", ref _gambleReslut, value);
            }
        }

        /// <summary>
        /// 获胜单位Id
        /// </summary>
        private int _winnerUnitId = 0;
        public int WinnerUnitId
        {
            get
            {
                return _winnerUnitId;
            }
            set
            {
                Set<int>("WinnerUnitId", ref _winnerUnitId, value);
            }
        }


        /// <summary>
        /// 允许下注倒计时时间
        /// </summary>
        private int _gameBetOffTime = 0;
        /// <summary>
        /// GameBetOffTime and BetOffLeaveTime are independent: setting one never changes the other.
        /// </summary>
        public int GameBetOffTime
        {
            get
            {
                return _gameBetOffTime;
            }
            set
            {
                Set<int>("GameBetOffTime", ref _gameBetOffTime, value);
            }
        }

        /// <summary>
        /// 封盘剩余时间
        /// </summary>
        private int _betOffLeaveTime = 0;
        /// <summary>
        /// Nothing in this class counts the value down. Whatever updates it must assign it again
        /// for the view to refresh.
        /// </summary>
        public int BetOffLeaveTime
        {
            get
            {
                return _betOffLeaveTime;
            }
            set
            {
                Set<int>("BetOffLeaveTime", ref _betOffLeaveTime, value);
            }
        }

        /// <summary>
        /// 封盘总计时
        /// </summary>
        public int TotalBetOffLeaveTime = 0;
    }

    /// <summary>
    /// 竞猜银色场信息
    /// </summary>
    public class LocalGroupGambleInfo : ViewModelBase
    {
        /// <summary>
        /// 银色场玩法信息
        /// </summary>
        public LocalGambleInfo SilverGamble { get; set; }
    }
}
