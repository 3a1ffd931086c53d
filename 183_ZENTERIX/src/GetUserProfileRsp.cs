/*
 * Response carrying one UserProfile struct at tag 0; the property is declared after the methods,
 * but it is the only member they serialise.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetUserProfileRsp : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tUserProfile, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserProfile = (UserProfile)_is.Read<UserProfile>(this.tUserProfile, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display<UserProfile>(this.tUserProfile, "tUserProfile");
        }

        /// <summary>
        /// Null until it is set or read from tag 0.
        /// </summary>
        public UserProfile tUserProfile { get; set; }
    }
}
