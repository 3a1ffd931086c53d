/*
 * Jce request carrying a UserId at tag 0 and an ACUserComplainInfo at tag 1; each Read result is
 * cast back to the property's type, and both properties start null.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCTRequestComplainReq : JceStruct 
	{

		public UserId tId { get; set; } = null;

		public ACUserComplainInfo tInfo { get; set; } = null;
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(tInfo, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			tInfo = (ACUserComplainInfo)_is.Read(tInfo, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (tId, "tId");
			_ds.Display (tInfo, "tInfo");
		}

	}
}
