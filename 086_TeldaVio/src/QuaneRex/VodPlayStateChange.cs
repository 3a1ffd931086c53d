/*
 * Carries a single integer, state, starting at 0, written and read as JCE tag 0 and shown by name
 * in Display; the values it may take are not defined here.
 */
using Wup.Jce;

namespace QuaneRex
{
	public sealed class VodPlayStateChange : JceStruct
	{
		private int _state;

		/// <summary>
		/// Property state
		/// </summary>
		public int state
		{
			get{ return _state;}
			set{ _state = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this._state, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this._state = _is.Read(this._state, 0, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
            JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._state, "state");
		}
	}
} // QuaneRex
