/*
 * Pairs an integer type with a string key as a Jce struct; SubscribeToListReq nests one of these
 * under its tag 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
	public sealed class Subscriber : JceStruct
	{
		public Subscriber()
		{
		}

		private int _iType = (int)0;
		public int iType
		{
			get{ return _iType; }
			set{ _iType = value; }
		}

		private string _sKey = "";
		public string sKey
		{
			get{ return _sKey; }
			set{ _sKey = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this._iType, 0);
			_os.Write(this._sKey, 1, true);
		}

		/// <summary>
		/// The tags here must stay matched with WriteTo; a missing tag leaves the field at its
		/// initial 0 or empty string.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this._iType = (int)_is.Read(this._iType, 0, false);
			this._sKey = (string)_is.Read(this._sKey, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._iType, "iType");
			_ds.Display(this._sKey, "sKey");
		}

	}

}
