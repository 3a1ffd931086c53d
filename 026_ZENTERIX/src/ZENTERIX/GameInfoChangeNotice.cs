#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 游戏状态变更广播
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GameInfoChangeNotice : JceStruct 
    {
        public GameInfoChangeNotice()
        {
        }

        /// <summary>
        /// Numeric fields default to zero, while vGameUnitInfo has no initializer, so it is null on
        /// a new instance until it is assigned or read.
        /// </summary>
        int _iGameId = 0;
        int _iGameStats = 0;
        long _lTopSid = 0L;
        long _lSubSid = 0L;

        /// <summary>
        /// 状态发生变化的游戏ID
        /// </summary>
        public int iGameId 
        {
            get {
                return _iGameId
                ;}
            set {
                _iGameId = value;
            }
        }
        /// <summary>
        /// 游戏状态：0 --- 无任，1 ---  开启竞猜（主播开启竞猜）， 2 --- 关闭竞猜（主播关闭竞猜），3 --- 开启对局（主播结束对局），4 --- 结算（主播开启结算），5 --- 操作取消
        /// </summary>
        public int iGameStats 
        {
            get {
                return _iGameStats
                ;}
            set {
                _iGameStats = value;
            }
        }
        /// <summary>
        /// 竞猜内容，发起游戏或者结束游戏才返回。
        /// </summary>
        public List<GameUnitInfoV1> vGameUnitInfo { get; set; }
        /// <summary>
        /// 频道id。 （游戏不依赖频道 2017-06-02 15:00:00 首次接入游戏  游戏依赖频道 2017-06-05 14:00:00）
        /// </summary>
        public long lTopSid 
        {
            get {
                return _lTopSid
                ;}
            set {
                _lTopSid = value;
            }
        }
        /// <summary>
        /// 子频道id
        /// </summary>
        public long lSubSid 
        {
            get {
                return _lSubSid
                ;}
            set {
                _lSubSid = value;
            }
        }

        /// <summary>
        /// Writes follow tag order 0 to 4, and the list at tag 2 is written from whatever
        /// vGameUnitInfo currently references.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGameId, 0);
            _os.Write(iGameStats, 1);
            _os.Write(vGameUnitInfo, 2);
            _os.Write(lTopSid, 3);
            _os.Write(lSubSid, 4);
        }
        
        /// <summary>
        /// The value read at tag 2 is cast to List&lt;GameUnitInfoV1&gt;, so the element type must
        /// match what the sender encoded under that tag. All five reads pass required as false.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iGameId = _is.Read(iGameId, 0, false);
            iGameStats = _is.Read(iGameStats, 1, false);
            vGameUnitInfo = (List<GameUnitInfoV1>)_is.Read(vGameUnitInfo, 2, false);
            lTopSid = _is.Read(lTopSid, 3, false);
            lSubSid = _is.Read(lSubSid, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.iGameStats, "iGameStats");
            _ds.Display(this.vGameUnitInfo, "vGameUnitInfo");
            _ds.Display(this.lTopSid, "lTopSid");
            _ds.Display(this.lSubSid, "lSubSid");
        }
    }
}
#pragma warning restore 612
