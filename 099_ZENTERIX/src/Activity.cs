/*
 * Carries an activity's integer type and string key as a Jce struct, writing, reading and printing
 * both fields under tags 0 and 1 in that order.
 */
using System.Text;

namespace ZENTERIX
{
	/// <summary>
	/// 活动类型和活动隐藏参数
	/// </summary>
	public sealed class Activity : Wup.Jce.JceStruct
	{
		private int _iType;
		public int iType
		{
			get { return _iType; }
			set { _iType = value; }
		}
		private string _sKey = "";
		public string sKey
		{
			get { return _sKey; }
			set { _sKey = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iType, 0);
			_os.Write(sKey, 1, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Each Read passes the current value as the fallback that is kept when the optional
			// tag is absent.
			iType = _is.Read(iType, 0, false);
			sKey = _is.Read(sKey, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iType, "iType");
			_ds.Display(sKey, "sKey");
		}
	}
}
