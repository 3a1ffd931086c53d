/*
 * Holds one UserProfile at tag 0, which WriteTo writes, ReadFrom reads as optional and Display
 * prints. It has the same shape as the other profile replies here but is a separate type.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetUserProfileByZenterixIdRsp : JceStruct
    {
        public ZENTERIX.UserProfile tUserProfile { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserProfile, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserProfile = (ZENTERIX.UserProfile) _is.Read<ZENTERIX.UserProfile>(tUserProfile, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserProfile>(tUserProfile, "tUserProfile");
        }
    }
}
