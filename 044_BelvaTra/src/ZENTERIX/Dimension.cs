using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
	/// <summary>
	/// Name/value string pair that Metric uses for vDimension and vExLog. Both fields start as
	/// empty strings rather than null, and both tags are optional on read.
	/// </summary>
	public sealed class Dimension : JceStruct
	{
		private string	_sName			= "";
		private string	_sValue			= "";
		public string sName
		{
			get { return _sName; }
			set { _sName = value; }
		}
		public string sValue
		{
			get { return _sValue; }
			set { _sValue = value; }
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sName, 0, false);
			_os.Write(sValue, 1, false);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			sName = _is.Read(sName, 0, false);
			sValue = _is.Read(sValue, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os,_level);
			_ds.Display(sName, "sName");
			_ds.Display(sValue, "sValue");
		}
	}
}
