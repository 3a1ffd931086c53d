/*
 * Carries one flag, bShow, as optional JCE tag 0; a stream without the tag leaves it false on a
 * new instance.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
	public class ShowOfflineToolCtrl : JceStruct
	{
		public bool bShow { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			bShow = _is.Read(bShow, 0, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(bShow, 0);
		}
	}
}
