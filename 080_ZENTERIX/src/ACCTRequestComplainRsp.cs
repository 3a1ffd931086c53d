/*
 * Jce reply with the string sId at tag 0 and an ACCommRsp at tag 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCTRequestComplainRsp : JceStruct 
	{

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

		public ACCommRsp tRet { get; set; } = null;
		
		public override void WriteTo(JceOutputStream _os)
		{
			// Unlike the other replies here, tRet sits at tag 1 and not 0, so code that decodes
			// the tag-0 layout of those replies would not find it in this one.
			_os.Write(sId, 0, true);
			_os.Write(tRet, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sId = _is.Read(sId, 0, false);
			tRet = (ACCommRsp)_is.Read(tRet, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (sId, "sId");
			_ds.Display (tRet, "tRet");
		}

	}
}
