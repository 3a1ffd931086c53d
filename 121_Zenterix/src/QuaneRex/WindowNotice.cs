/*
 * Jce struct pairing a long lMsg under tag 0 with a string sExit under tag 1. Both start at zero
 * or empty, and ReadFrom keeps those values for missing tags.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
	/// <summary>
	/// WindowNotice
	/// </summary>
	public sealed class WindowNotice : JceStruct
	{
		public WindowNotice()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lMsg, 0);
			// Only sExit uses the three-argument write, matching how strings are written
			// throughout these structs.
			_os.Write(this.sExit, 1, true);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.lMsg = _is.Read(this.lMsg, 0, false);
			this.sExit = _is.Read(this.sExit, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lMsg, "lMsg");
			_ds.Display(this.sExit, "sExit");
		}
		public long lMsg
		{
			get
			{
				return _lMsg;
			}
			set
			{
				_lMsg = value;
			}
		}
		public string sExit
		{
			get
			{
				return _sExit;
			}
			set
			{
				_sExit = value;
			}
		}
		private long _lMsg = 0L;
		private string _sExit = "";
	}
}
