/*
 * Holds one integer, From, and moves it to and from a Jce stream as an optional field under tag 0.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class PullJiaoYouSendGiftListNotice : JceStruct
    {
		public int From = default;

		public override void ReadFrom(JceInputStream _is)
		{
			From = _is.Read(From, 0, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(From, 0);
		}
    }
}
