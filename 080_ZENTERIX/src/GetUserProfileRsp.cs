/*
 * Wraps one UserProfile as a Jce response. WriteTo writes it under tag 0, ReadFrom reads it back
 * from tag 0, and Display prints it under its member name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Rsp implementation class of GetUserProfileRsp.
    /// </summary>
    public sealed class GetUserProfileRsp : JceStruct
    {
        public GetUserProfileRsp()
        {
        }
        /// <summary>
        /// Gets or sets member tUserProfile.
        /// </summary>
        public ZENTERIX.UserProfile tUserProfile
        {
            get;
            set;
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            // The JceStruct cast binds the JceStruct overload of Write. tUserProfile has no
            // initializer and is null until it is assigned or read.
            _os.Write((JceStruct)this.tUserProfile, 0);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserProfile = (ZENTERIX.UserProfile)_is.Read<ZENTERIX.UserProfile>(this.tUserProfile, 0, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<ZENTERIX.UserProfile>(tUserProfile, "tUserProfile");
        }
    }
    // GetUserProfileRsp
}
