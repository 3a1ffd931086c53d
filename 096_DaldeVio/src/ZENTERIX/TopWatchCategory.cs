/*
 * Pairs a game id with a game name as a Jce struct under tags 0 and 1. Display labels each value
 * with its property name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
	public sealed class TopWatchCategory : JceStruct
	{
		public TopWatchCategory()
		{
		}

		private int _iGameId = (int)0;
		public int iGameId
		{
			get{ return _iGameId; }
			set{ _iGameId = value; }
		}

		private string _sGameName = "";
		public string sGameName
		{
			get{ return _sGameName; }
			set{ _sGameName = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this._iGameId, 0);
			_os.Write(this._sGameName, 1, true);
		}

		/// <summary>
		/// Each read passes the current field as its fallback, so a new instance read from a stream
		/// without these tags keeps 0 and an empty string.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this._iGameId = (int)_is.Read(this._iGameId, 0, false);
			this._sGameName = (string)_is.Read(this._sGameName, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._iGameId, "iGameId");
			_ds.Display(this._sGameName, "sGameName");
		}

	}

}
