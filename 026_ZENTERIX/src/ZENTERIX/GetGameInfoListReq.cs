#pragma warning disable 612

using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 获取游戏列表请求
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GetGameInfoListReq : JceStruct 
    {
        public GetGameInfoListReq()
        {
        }

        /// <summary>
        /// The three long ids default to zero, while tId has no initializer and is null until
        /// assigned or read.
        /// </summary>
        long _lTopSid = 0L;
        long _lSubSid = 0L;
        long _lPid = 0L;

        public UserId tId { get; set; }
        /// <summary>
        /// 频道id。 2017-06-02 游戏不依赖频道 首次接入游戏 15:00:00发布； 游戏依赖频道 14:00:00发布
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
        public long lSubSid 
        {
            get {
                return _lSubSid
                ;}
            set {
                _lSubSid = value;
            }
        }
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
        /// lTopSid and lSubSid sit at adjacent tags 1 and 2. Because both are long, swapping their
        /// numbers here but not in ReadFrom would exchange the two channel ids without any error.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lTopSid, 1);
            _os.Write(lSubSid, 2);
            _os.Write(lPid, 3);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lTopSid = _is.Read(lTopSid, 1, false);
            lSubSid = _is.Read(lSubSid, 2, false);
            lPid = _is.Read(lPid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lTopSid, "lTopSid");
            _ds.Display(this.lSubSid, "lSubSid");
            _ds.Display(this.lPid, "lPid");
        }
    }
}
#pragma warning restore 612
