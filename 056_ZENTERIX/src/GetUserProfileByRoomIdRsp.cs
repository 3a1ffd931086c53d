/*
 * Holds a single list of UserProfile at Jce tag 0. The three methods write it, read it back, and
 * print it.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class GetUserProfileByRoomIdRsp : JceStruct
    {
        private List<UserProfile> _vPresenterInfo;

        public List<UserProfile> vPresenterInfo
        {
            get { return this._vPresenterInfo; }
            set { this._vPresenterInfo = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)this.vPresenterInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // If tag 0 is absent, the list stays as it was, null on a fresh instance.
            this.vPresenterInfo = (List<UserProfile>)_is.Read<List<UserProfile>>(this.vPresenterInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display<UserProfile>(this.vPresenterInfo, "vPresenterInfo");
        }
    }
}
