  /*
   * Defines AuthToken, a JCE struct pairing an Int32 iType at tag 0 with a string sToken at tag 1.
   * WriteTo and ReadFrom use those two tags, and Display prints both by name.
   */
  using System;
using System.Text;

namespace CYLANIA
{
    #region 原JCE命名空间 HUYACOMM

    public sealed class AuthToken : Wup.Jce.JceStruct
	{
		private Int32 _iType = 0;
		private string _sToken = "";
		public Int32 iType
		{
			get { return this._iType; }
			set { this._iType = value; }
		}
		public string sToken
		{
			get { return this._sToken; }
			set { this._sToken = value; }
		}


		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{

			_os.Write(this.iType, 0);
			_os.Write(this.sToken, 1, true);

		}

		/// <summary>
		/// Missing tags leave iType at 0 and sToken empty.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{

			this.iType = _is.Read(this.iType, 0, false);
			this.sToken = _is.ReadString(this.sToken, 1, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.iType, "iType");
			_ds.Display(this.sToken, "sToken");

		}
	}

    #endregion
}
