/*
 * Request struct naming a business string, a numeric user id and a stream name under Jce tags 0, 1
 * and 2. It writes, reads and displays them in that tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GetCommonConfigReq : JceStruct
	{
		public GetCommonConfigReq()
		{
		}

		private string _buss = "";
		public string buss {
			get { return _buss; }
			set { _buss = value; }
		}

		private long _uid;
		public long uid {
			get { return _uid; }
			set { _uid = value; }
		}

		private string _streamName = "";
		public string streamName {
			get { return _streamName; }
			set { _streamName = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Both string fields start empty, so an unset buss or streamName is still written at
			// its tag.
			_os.Write(buss, 0, true);
			_os.Write(uid, 1);
			_os.Write(streamName, 2, true);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			buss = _is.Read(buss, 0, false);
			uid = _is.Read(uid, 1, false);
			streamName = _is.Read(streamName, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os,_level);
			d.Display(buss, "buss");
			d.Display(uid, "uid");
			d.Display(streamName, "streamName");
		}
	}

}
