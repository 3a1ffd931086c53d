/*
 * Wraps a single UserProfile struct at tag 0, which WriteTo, ReadFrom and Display each handle as
 * one field.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 获取用户页面里面定义的信息资料
    /// </summary>
    public sealed class GetUserProfileRsp : JceStruct
    {
        /// <summary>
        /// Starts as null, so it must be set before meaningful output is written.
        /// </summary>
        public UserProfile tUserProfile { get; set; } = default!;
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserProfile, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The result is cast back to UserProfile because the read returns a base type.
            tUserProfile = (UserProfile)_is.Read(tUserProfile, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserProfile, "tUserProfile");
        }
    }
}
