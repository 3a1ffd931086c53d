/*
 * Request struct that pairs a UserId at tag 0 with a long id at tag 1, in the same order for
 * write, read and display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  获取指定主播的粉丝数信息
    /// </summary>
    public sealed class FansNumReq : JceStruct
    {
        /// <summary>
        ///  获取指定主播的粉丝数信息
        /// </summary>
        public UserId tUserId { get; set; }
        /// <summary>
        ///  获取指定主播的粉丝数信息
        /// </summary>
        long _lPid;
        /// <summary>
        ///  获取指定主播的粉丝数信息
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // The JceStruct cast writes tUserId as a nested struct. It has no initializer and is
            // null unless the caller sets it.
            _os.Write((JceStruct)tUserId, 0);
            _os.Write(lPid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The current tUserId is passed in and the result is cast back to UserId. If tag 0 is
            // absent, the field stays unchanged.
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(tUserId, "tUserId");
            _jd.Display(lPid, "lPid");
        }
    }
}
