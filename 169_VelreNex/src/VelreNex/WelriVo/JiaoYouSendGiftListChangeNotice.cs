/*
 * Holds a list of gift-sending user entries and moves it to and from a Jce stream as a single
 * field under tag 0.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class JiaoYouSendGiftListChangeNotice : JceStruct
    {
		public List<JiaoYouSendGiftUserInfo> vUserList {get; set;}

		public override void ReadFrom(JceInputStream _is)
		{
			// The false flag marks tag 0 as optional, and the tag must match the one WriteTo uses.
			vUserList = (List<JiaoYouSendGiftUserInfo>)_is.Read(vUserList, 0, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(vUserList, 0);
		}
    }
}
