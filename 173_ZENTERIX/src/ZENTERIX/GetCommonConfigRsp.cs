/*
 * Response struct holding an integer result at tag 0 and configJson at tag 1, which it keeps as an
 * unparsed string.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GetCommonConfigRsp : JceStruct
	{
		public GetCommonConfigRsp()
		{
		}

		private int _ret;
		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private string _configJson = "";
		public string configJson {
			get { return _configJson; }
			set { _configJson = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(ret, 0);
			_os.Write(configJson, 1, true);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Tags 0 and 1 here must match WriteTo, or the result code and config string are not
			// restored.
			ret = _is.Read(ret, 0, false);
			configJson = _is.Read(configJson, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os,_level);
			d.Display(ret, "ret");
			d.Display(configJson, "configJson");
		}
	}
}
