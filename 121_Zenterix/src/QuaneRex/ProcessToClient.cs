// The player pipe's message to the client (iUri, vData), as LogHelper fills it; 160 and 168 hold
// the same struct in assemblies this part does not reference.
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace QuaneRex
{
	public sealed class ProcessToClient : JceStruct
	{
		public int iUri { get; set; }

		public List<byte> vData { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iUri, 0);
			_os.Write(vData, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iUri = _is.Read(iUri, 0, false);
			vData = (List<byte>)_is.Read(vData, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iUri, "iUri");
			_jd.Display(vData, "vData");
		}
	}
}
