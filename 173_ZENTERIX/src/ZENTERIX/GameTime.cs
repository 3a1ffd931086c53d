/*
 * Holds a minutes and seconds pair as a Jce struct that writes, reads and displays both under tags
 * 0 and 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GameTime : JceStruct
	{
		public GameTime()
		{
		}

		private long _min;
		public long min {
			get { return _min; }
			set { _min = value; }
		}

		private long _sec;
		public long sec {
			get { return _sec; }
			set { _sec = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(min, 0);
			_os.Write(sec, 1);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Tags here must match those in WriteTo, or a round trip puts the values in the wrong
			// fields.
			min = _is.Read(min, 0, false);
			sec = _is.Read(sec, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os,_level);
			d.Display(min, "min");
			d.Display(sec, "sec");
		}
	}


}
