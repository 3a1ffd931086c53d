/*
 * Carries one barrage tip: the sender's uid and nick, the text, the clicked x and y position, and
 * a TV-barrage flag, at Jce tags 0 to 5 in declaration order. ReadFrom and WriteTo must keep the
 * same tag for each property. Nick and content start as "", and the numbers and flag default to 0
 * and false.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
	public class BarrageTipNotice : JceStruct
	{
		public long lUid { get; set; }
		public string sNick{ get; set; } = "";
		public string sContent { get; set; } = "";
		public int iClickedX { get; set; }
		public int iClickedY { get; set; }
		public bool bIsTVBarrage { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, false);
			sNick = _is.Read(sNick, 1, false);
			sContent = _is.Read(sContent, 2, false);
			iClickedX = _is.Read(iClickedX, 3, false);
			iClickedY = _is.Read(iClickedY, 4, false);
			bIsTVBarrage = _is.Read(bIsTVBarrage, 5, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(sNick, 1, false);
			_os.Write(sContent, 2, false);
			_os.Write(iClickedX, 3);
			_os.Write(iClickedY, 4);
			_os.Write(bIsTVBarrage, 5);
		}
	}
}
