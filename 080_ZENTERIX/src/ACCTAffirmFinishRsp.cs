/*
 * Jce reply wrapping one ACCommRsp at tag 0; WriteTo, ReadFrom and Display each handle just that
 * field, under the same tag and name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCTAffirmFinishRsp : JceStruct 
	{

		public ACCommRsp tRet { get; set; } = null;
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tRet, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tRet = (ACCommRsp)_is.Read(tRet, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (tRet, "tRet");
		}

	}
}
