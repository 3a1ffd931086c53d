/*
 * Holds one integer, playedTime, default 0. WriteTo and ReadFrom move it through a JCE stream as
 * tag 0, and Display prints it by name; the code sets no unit or range.
 */
using Wup.Jce;

namespace QuaneRex
{
	public sealed class VodPlayPlayedTimeChange : JceStruct
	{
		private int _playedTime;

		/// <summary>
		/// Property playedTime
		/// </summary>
		public int playedTime
		{
			get{ return _playedTime;}
			set{ _playedTime = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this._playedTime, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this._playedTime = _is.Read(this._playedTime, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
            JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._playedTime, "playedTime");
		}
	}
} // QuaneRex
