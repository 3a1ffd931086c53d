/*
 * Wraps a single integer, iLoopPlay, which defaults to 0. WriteTo and ReadFrom move it through a
 * JCE stream as tag 0, and Display prints it by name.
 */
using Wup.Jce;

namespace QuaneRex
{
	public sealed class VodLoopPlayInfo : JceStruct
	{
		private int _iLoopPlay;

		/// <summary>
		/// Property iLoopPlay
		/// </summary>
		public int iLoopPlay
		{
			get{ return _iLoopPlay;}
			set{ _iLoopPlay = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this._iLoopPlay, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this._iLoopPlay = _is.Read(this._iLoopPlay, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
            JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._iLoopPlay, "iLoopPlay");
		}
	}
} // QuaneRex
