/*
 * Holds the list of gift-sending users as Jce field tag 0. Both reading and writing go through the
 * stream, so the list is the whole wire content.
 */
using System.Collections.Generic;
using Wup.Jce;
namespace VelreNex.WelriVo
{
    public class JiaoYouSendGiftListChangeNotice : JceStruct
    {
        public List<JiaoYouSendGiftUserInfo> vUserList { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current list is passed as the default, and the read is optional (false), so a
            // missing tag 0 leaves the value as it was.
            this.vUserList = (List<JiaoYouSendGiftUserInfo>)_is.Read<List<JiaoYouSendGiftUserInfo>>(this.vUserList, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)this.vUserList, 0);
        }

        public JiaoYouSendGiftListChangeNotice() { }
    }
}
