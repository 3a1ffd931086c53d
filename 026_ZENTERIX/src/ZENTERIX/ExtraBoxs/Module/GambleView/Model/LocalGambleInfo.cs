/*
 * Bindable state of one gamble: its phase, the two units with their names, odds and bean totals,
 * the winner and result, and the countdown to bet-off. Properties with a backing field go through
 * ViewModelBase.Set, which is passed the property expression and the field by ref, so bindings see
 * their changes. GambleId, the name and description texts, the starter figures, BetType and
 * EnableAppeal are plain auto-properties that do not call Set.
 */
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.GambleView.Model
{
    public class LocalGambleInfo : ViewModelBase
    {
        /// <summary>
        /// Defaults to 1, so a fresh instance reads as the first state in the list before any data
        /// is applied.
        /// </summary>
        private int _gambleState = 1;//类型，1 未开始，2 开始，3 封盘，4 已结束

        /// <summary>
        /// 赛事id
        /// </summary>
        public int GambleId { get; set; }

        public int GambleState
        {
            get { return _gambleState; }
            set { Set(() => GambleState, ref _gambleState, value); }
        }

        private long _gambleStarterUid = 0;
        public long GambleStarterUid
        {
            get { return _gambleStarterUid; }
            set { Set(() => GambleStarterUid, ref _gambleStarterUid, value); }
        } 

        public long GambleStartTime { get; set; }

        /// <summary>
        /// Like the other text fields, this starts as an empty string rather than null, so bindings
        /// and string formatting see text until a caller assigns null.
        /// </summary>
        public string GambleName { get; set; } = "";

        private string _gambleNameIndex = "";
        public string GambleNameIndex
        {
            get { return _gambleNameIndex; }
            set { Set(() => GambleNameIndex, ref _gambleNameIndex, value); }
        }

        public string GambleDesc { get; set; } = "";
        public int StarterTotalGamble { get; set; }
        public int StarterUnCloseGamble { get; set; }
        public int StarterCreditValue { get; set; }
        public int ExchangeCredit { get; set; }
        public int BetType { get; set; }

        private int _unitAId = 0;
        public int UnitAId
        {
            get { return _unitAId; }
            set { Set(() => UnitAId, ref _unitAId, value); }
        }

        private int _unitBId = 0;
        public int UnitBId
        {
            get { return _unitBId; }
            set { Set(() => UnitBId, ref _unitBId, value); }
        }

        private string _unitAName = "";
        public string UnitAName
        {
            get { return _unitAName; }
            set { Set(() => UnitAName, ref _unitAName, value); }
        }

        private string _unitBName = "";
        public string UnitBName
        {
            get { return _unitBName; }
            set { Set(() => UnitBName, ref _unitBName, value); }
        }

        private int _unitAOdd = 0;
        public int UnitAOdd
        {
            get { return _unitAOdd; }
            set { Set(() => UnitAOdd, ref _unitAOdd, value); }
        }

        private int _unitBOdd = 0;
        public int UnitBOdd
        {
            get { return _unitBOdd; }
            set { Set(() => UnitBOdd, ref _unitBOdd, value); }
        }

        private long _unitAPeanum = 0;
        /// <summary>
        /// Bean totals are long, matching the Int64 parse in the bean-count converter, while odds
        /// and ids stay int.
        /// </summary>
        public long UnitAPeanum
        {
            get { return _unitAPeanum; }
            set { Set(() => UnitAPeanum, ref _unitAPeanum, value); }
        }

        private long _unitBPeanum = 0;
        public long UnitBPeanum
        {
            get { return _unitBPeanum; }
            set { Set(() => UnitBPeanum, ref _unitBPeanum, value); }
        }

        private int _winnerUnitId = 0;
        public int WinnerUnitId
        {
            get { return _winnerUnitId; }
            set { Set(() => WinnerUnitId, ref _winnerUnitId, value); }
        }

        private int _gambleReslut = 0;
        /// <summary>
        /// 0未设置 1NOrmal 2 AND COVER 3 UNDER
        /// </summary>
        public int GambleReslut
        {
            get { return _gambleReslut; }
            set { Set(() => GambleReslut, ref _gambleReslut, value); }
        }

        //封盘时间
        private int _gameBetOffTime = 0;
        public int GameBetOffTime
        {
            get { return _gameBetOffTime; }
            set { Set(() => GameBetOffTime, ref _gameBetOffTime, value); }
        }
        //剩余秒数
        private int _betOffLeaveTime = 0;
        public int BetOffLeaveTime
        {
            get { return _betOffLeaveTime; }
            set { Set(() => BetOffLeaveTime, ref _betOffLeaveTime, value); }
        }
        //相隔总秒数
        public int TotalBetOffLeaveTime = 0;


        /// <summary>
        /// 是否容许举报，服务器自己按照时间判断----该赛事容许被举报的截止时间为该赛事状态变为已结束后 10 分钟内
        /// 0－否，1－是 
        /// </summary>
        public bool EnableAppeal { get; set; } = true;
 
    }
}
