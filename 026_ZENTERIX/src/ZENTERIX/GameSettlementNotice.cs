#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 开奖广播， 主播点结算后发给所有人
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GameSettlementNotice : JceStruct 
    {
        public GameSettlementNotice()
        {
        }

        /// <summary>
        /// iBetIncome (int, tag 2) and lBetIncome (long, tag 7) are separate fields. Both are
        /// written and read, so setting one leaves the other at its own value, which is zero by
        /// default.
        /// </summary>
        int _iWinnerUnitId = 0;
        int _iBetIncome = 0;
        int _iBuyIncome = 0;
        long _lGameTime = 0L;
        int _iGameId = 0;
        long _lBetIncome = 0L;
        long _lPid = 0L;

        /// <summary>
        /// 游戏项名称数组
        /// </summary>
        public List<string> vGameUnitNames { get; set; }
        public int iWinnerUnitId 
        {
            get {
                return _iWinnerUnitId
                ;}
            set {
                _iWinnerUnitId = value;
            }
        }
        public int iBetIncome 
        {
            get {
                return _iBetIncome
                ;}
            set {
                _iBetIncome = value;
            }
        }
        public int iBuyIncome 
        {
            get {
                return _iBuyIncome
                ;}
            set {
                _iBuyIncome = value;
            }
        }
        public long lGameTime 
        {
            get {
                return _lGameTime
                ;}
            set {
                _lGameTime = value;
            }
        }
        /// <summary>
        /// Like vGameUnitNames, vMyInfoList has no initializer and stays null until it is assigned
        /// or read.
        /// </summary>
        public List<MyBetInfo> vMyInfoList { get; set; }
        public int iGameId 
        {
            get {
                return _iGameId
                ;}
            set {
                _iGameId = value;
            }
        }
        public long lBetIncome 
        {
            get {
                return _lBetIncome
                ;}
            set {
                _lBetIncome = value;
            }
        }
        /// <summary>
        /// 主播pid
        /// </summary>
        public long lPid 
        {
            get {
                return _lPid
                ;}
            set {
                _lPid = value;
            }
        }

        /// <summary>
        /// Tags 0 to 8 follow declaration order. The two lists go out at tags 0 and 5, and the rest
        /// are scalars.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vGameUnitNames, 0);
            _os.Write(iWinnerUnitId, 1);
            _os.Write(iBetIncome, 2);
            _os.Write(iBuyIncome, 3);
            _os.Write(lGameTime, 4);
            _os.Write(vMyInfoList, 5);
            _os.Write(iGameId, 6);
            _os.Write(lBetIncome, 7);
            _os.Write(lPid, 8);
        }
        
        /// <summary>
        /// Tag 0 is cast to List&lt;string&gt; and tag 5 to List&lt;MyBetInfo&gt;, so a sender
        /// encoding other element types there makes the cast throw. Every read passes required as
        /// false.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            vGameUnitNames = (List<string>)_is.Read(vGameUnitNames, 0, false);
            iWinnerUnitId = _is.Read(iWinnerUnitId, 1, false);
            iBetIncome = _is.Read(iBetIncome, 2, false);
            iBuyIncome = _is.Read(iBuyIncome, 3, false);
            lGameTime = _is.Read(lGameTime, 4, false);
            vMyInfoList = (List<MyBetInfo>)_is.Read(vMyInfoList, 5, false);
            iGameId = _is.Read(iGameId, 6, false);
            lBetIncome = _is.Read(lBetIncome, 7, false);
            lPid = _is.Read(lPid, 8, false);
        }

        /// <summary>
        /// Display output follows tag order, which makes it easy to line up a debug dump with the
        /// wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vGameUnitNames, "vGameUnitNames");
            _ds.Display(this.iWinnerUnitId, "iWinnerUnitId");
            _ds.Display(this.iBetIncome, "iBetIncome");
            _ds.Display(this.iBuyIncome, "iBuyIncome");
            _ds.Display(this.lGameTime, "lGameTime");
            _ds.Display(this.vMyInfoList, "vMyInfoList");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.lBetIncome, "lBetIncome");
            _ds.Display(this.lPid, "lPid");
        }
    }
}
#pragma warning restore 612
