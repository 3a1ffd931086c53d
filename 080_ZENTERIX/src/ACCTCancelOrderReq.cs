/*
 * Jce request pairing a UserId at tag 0 with the string sId at tag 1, the same layout as
 * ACCTAffirmFinishReq; renumbering a tag on one side only breaks decoding of that field.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCTCancelOrderReq : JceStruct 
	{

		public UserId tId { get; set; } = null;
		
		public string sId
		{
			get
			{
				return _sId;
			}

			set
			{
				_sId = value;
			}
		}

		private string _sId = "";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(sId, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			sId = _is.Read(sId, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (tId, "tId");
			_ds.Display (sId, "sId");
		}

	}
}
