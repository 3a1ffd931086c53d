#pragma warning disable 612

using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 获取广告弹窗权限请求
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class GetACInteractivePrivilegeReq : JceStruct 
    {
        public GetACInteractivePrivilegeReq()
        {
        }

        long _lPid = 0L;

        /// <summary>
        /// tId has no initializer and is null on a new instance. ReadFrom replaces it with the
        /// UserId read from tag 0.
        /// </summary>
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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            // lPid defaults to zero, and that is what goes out at tag 1 if it is never set.
            _os.Write(lPid, 1);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
        }
    }
}
#pragma warning restore 612
