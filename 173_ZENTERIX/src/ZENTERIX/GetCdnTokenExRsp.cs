/*
 * Response struct pairing a token string (tag 0) with an expiry value (tag 1), used in both
 * WriteTo and ReadFrom.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GetCdnTokenExRsp : JceStruct
	{
		public GetCdnTokenExRsp()
		{
		}

		private string _sFlvToken = "";
		public string sFlvToken {
			get { return _sFlvToken; }
			set { _sFlvToken = value; }
		}

		private int _iExpireTime;
		public int iExpireTime {
			get { return _iExpireTime; }
			set { _iExpireTime = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The token defaults to an empty string, so a response built without setting it still
			// writes a string at tag 0.
			_os.Write(sFlvToken, 0, true);
			_os.Write(iExpireTime, 1);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			sFlvToken = _is.Read(sFlvToken, 0, false);
			iExpireTime = _is.Read(iExpireTime, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os,_level);
			d.Display(sFlvToken, "sFlvToken");
			d.Display(iExpireTime, "iExpireTime");
		}
	}

}
