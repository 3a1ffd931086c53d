#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 请求listen底条. 
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GetLiveRoomBottomBarReq : JceStruct 
    {
        public GetLiveRoomBottomBarReq()
        {
        }

        long _lPid = 0L;
        int _iGameId = 0;

        public UserId tId { get; set; }
        /// <summary>
        /// 主播Pid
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
        /// mpExtInfo is an open key-value map with no initializer. It is null until assigned or
        /// read, and nothing in this class constrains its keys.
        /// </summary>
        public Dictionary<string, string> mpExtInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iGameId, 2);
            _os.Write(mpExtInfo, 3);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iGameId = _is.Read(iGameId, 2, false);
            // Tag 3 is cast to Dictionary<string, string>, so the sender must encode both keys and
            // values as strings.
            mpExtInfo = (Dictionary<string, string>)_is.Read(mpExtInfo, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.mpExtInfo, "mpExtInfo");
        }
    }
}
#pragma warning restore 612
