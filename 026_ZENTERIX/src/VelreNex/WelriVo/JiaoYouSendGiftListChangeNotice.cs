/*
 * Serializes a list of gift-sending user records as one JCE struct field under tag 0.
 */
using System.Collections.Generic;

namespace VelreNex.WelriVo
{
    public class JiaoYouSendGiftListChangeNotice : Wup.Jce.JceStruct
    {
        public List<JiaoYouSendGiftUserInfo> vUserList { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The field is read as optional, so absent data yields the current list passed in.
            this.vUserList = _is.Read(vUserList, 0, false);
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write((object)this.vUserList, 0);
        }
    }
}
