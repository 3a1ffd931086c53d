/*
 * Request for a user's decoration list, carried as a JCE struct: a UserId at tag 0, lPid at tag 1
 * and iDecoType at tag 2. WriteTo and ReadFrom share this tag map.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 获取用户挂件请求
    /// </summary>
    public sealed class GetUserDecoListReq : JceStruct
    {
        /// <summary>
        /// tId is null until assigned, because default! only suppresses the nullable warning.
        /// </summary>
        public UserId tId { get; set; } = default!;
        private long _lPid;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        /// <summary>
        /// iDecoType is passed through as a plain int, and this class gives its values no meaning.
        /// </summary>
        private int _iDecoType;
        public int iDecoType
        {
            get { return _iDecoType; }
            set { _iDecoType = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iDecoType, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The UserId read returns a base type and is cast back, while the two numeric reads
            // return their own types.
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iDecoType = _is.Read(iDecoType, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(iDecoType, "iDecoType");
        }
    }
}
