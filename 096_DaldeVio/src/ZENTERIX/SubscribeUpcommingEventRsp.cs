/*
 * Returns an integer code and a message string, written under tags 0 and 1 and read back from the
 * same tags.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
	public sealed class SubscribeUpcommingEventRsp : JceStruct
	{
		public SubscribeUpcommingEventRsp()
		{
		}

		private int _iRetCode = (int)0;
		public int iRetCode
		{
			get{ return _iRetCode; }
			set{ _iRetCode = value; }
		}

		/// <summary>
		/// Starts as an empty string, which ReadFrom keeps when tag 1 is absent.
		/// </summary>
		private string _sMsg = "";
		public string sMsg
		{
			get{ return _sMsg; }
			set{ _sMsg = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this._iRetCode, 0);
			_os.Write(this._sMsg, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each read passes the current field as its default, so a response without tag 0
			// leaves iRetCode at 0.
			this._iRetCode = (int)_is.Read(this._iRetCode, 0, false);
			this._sMsg = (string)_is.Read(this._sMsg, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._iRetCode, "iRetCode");
			_ds.Display(this._sMsg, "sMsg");
		}

	}

}
