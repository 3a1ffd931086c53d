/*
 * Pairs two integers, errorCode and statusCode, both 0 until set, and serialises them to a JCE
 * stream as tags 0 and 1 in that order, reading them back by the same tags.
 */
using Wup.Jce;

namespace QuaneRex
{
	public sealed class VodPlayError : JceStruct
	{
		private int _errorCode;
		private int _statusCode;

		/// <summary>
		/// Property errorCode
		/// </summary>
		public int errorCode
		{
			get{ return _errorCode;}
			set{ _errorCode = value;}
		}

		/// <summary>
		/// Property statusCode
		/// </summary>
		public int statusCode
		{
			get{ return _statusCode;}
			set{ _statusCode = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Keep these tags in step with ReadFrom; swapping them would exchange the two codes on
			// the receiving side.
			_os.Write(this._errorCode, 0);
			_os.Write(this._statusCode, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this._errorCode = _is.Read(this._errorCode, 0, false);
			this._statusCode = _is.Read(this._statusCode, 1, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
            JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._errorCode, "errorCode");
			_ds.Display(this._statusCode, "statusCode");
		}
	}
} // QuaneRex
