/*
 * Holds one integer, totalTime, default 0, serialised through a JCE stream as tag 0 by WriteTo and
 * ReadFrom, with Display printing it by name; no unit is defined here.
 */
using Wup.Jce;

namespace QuaneRex
{
	public sealed class VodPlayTotalTime : JceStruct
	{
		private int _totalTime;

		/// <summary>
		/// Property totalTime
		/// </summary>
		public int totalTime
		{
			get{ return _totalTime;}
			set{ _totalTime = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this._totalTime, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this._totalTime = _is.Read(this._totalTime, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
            JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._totalTime, "totalTime");
		}
	}
} // QuaneRex
