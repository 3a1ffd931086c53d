// The player pipe's envelope as LogHelper writes it (iUri, vData, iFirst); 160 and 168 hold
// versions without iFirst.
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace QuaneRex
{
	public sealed class PipeProtocol : JceStruct
	{
		public int iUri { get; set; }

		public List<byte> vData { get; set; }

		public int iFirst { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iUri, 0);
			_os.Write(vData, 1);
			_os.Write(iFirst, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iUri = _is.Read(iUri, 0, false);
			vData = (List<byte>)_is.Read(vData, 1, false);
			iFirst = _is.Read(iFirst, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iUri, "iUri");
			_jd.Display(vData, "vData");
			_jd.Display(iFirst, "iFirst");
		}
	}
}
