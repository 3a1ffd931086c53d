/*
 * Request struct carrying a stream URL, stream name, loop time, user id and app id, each bound to
 * a fixed Jce tag from 0 to 4. WriteTo and ReadFrom must agree on those tags for the struct to
 * round-trip.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GetCdnTokenExReq : JceStruct
	{
		public GetCdnTokenExReq()
		{
		}

		private string _sFlvUrl = "";
		public string sFlvUrl {
			get { return _sFlvUrl; }
			set { _sFlvUrl = value; }
		}

		private string _sStreamName = "";
		public string sStreamName {
			get { return _sStreamName; }
			set { _sStreamName = value; }
		}

		private int _iLoopTime;
		public int iLoopTime {
			get { return _iLoopTime; }
			set { _iLoopTime = value; }
		}

		public UserId tId { get; set; }

		/// <summary>
		/// Starts at 66, so a request whose app id is never set or read still writes that value at
		/// tag 4.
		/// </summary>
		private int _iAppId = 66;
		public int iAppId {
			get { return _iAppId; }
			set { _iAppId = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sFlvUrl, 0, true);
			_os.Write(sStreamName, 1, true);
			_os.Write(iLoopTime, 2);
			_os.Write(tId, 3);
			_os.Write(iAppId, 4);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			sFlvUrl = _is.Read(sFlvUrl, 0, false);
			sStreamName = _is.Read(sStreamName, 1, false);
			iLoopTime = _is.Read(iLoopTime, 2, false);
			// The user id is a nested struct, so the value from Read is cast back to UserId.
			tId = (UserId) _is.Read(tId, 3, false);
			iAppId = _is.Read(iAppId, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os,_level);
			d.Display(sFlvUrl, "sFlvUrl");
			d.Display(sStreamName, "sStreamName");
			d.Display(iLoopTime, "iLoopTime");
			d.Display(tId, "tId");
			d.Display(iAppId, "iAppId");
		}
	}

}
