/*
 * Carries one integer, From, as a Jce struct that is read from and written to tag 0.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
	public class PullJiaoYouSendGiftListNotice : JceStruct
	{
		public int From;        
        
        /// <inheritdoc />
		public override void ReadFrom(JceInputStream _is)
		{
			// The false flag makes tag 0 optional when reading.
			From = _is.Read(From, 0, false);
		}
        
        /// <inheritdoc />
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(From, 0);
		}
    }
}
