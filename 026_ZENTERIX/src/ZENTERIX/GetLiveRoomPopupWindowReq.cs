#pragma warning disable 612

using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 获取弹窗化卡片
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GetLiveRoomPopupWindowReq : JceStruct 
    {
        public GetLiveRoomPopupWindowReq()
        {
        }

        long _lPid = 0L;
        int _iGameId = 0;
        private string _sTraceId = "";

        public UserId tId { get; set; }
        public long lPid 
        {
            get {
                return _lPid
                ;}
            set {
                _lPid = value;
            }
        }
        public int iGameId 
        {
            get {
                return _iGameId
                ;}
            set {
                _iGameId = value;
            }
        }
        public string sTraceId 
        {
#if file_public_field
            get;
            set;
#else
            get {
                return _sTraceId
                ;}
            set {
                _sTraceId = value;
            }
#endif
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iGameId, 2);
            _os.Write(sTraceId, 3, true);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iGameId = _is.Read(iGameId, 2, false);
            sTraceId = _is.Read(sTraceId, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.sTraceId, "sTraceId");
        }
    }
}
#pragma warning restore 612
