// The player's seek notice (iSeekTime, iTotalTime) as VodPlayerVM.OnSeekVodNotice reads it;
// 168's ZenterixStructs.cs holds the same struct, in a part not referenced here.
using System.Text;
using Wup.Jce;

namespace QuaneRex
{
	public sealed class SeekVodNotice : JceStruct
	{
		public int iSeekTime { get; set; }

		public int iTotalTime { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iSeekTime, 0);
			_os.Write(iTotalTime, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iSeekTime = _is.Read(iSeekTime, 0, false);
			iTotalTime = _is.Read(iTotalTime, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iSeekTime, "iSeekTime");
			_jd.Display(iTotalTime, "iTotalTime");
		}
	}
}
