/*
 * Sends a list of strings under tag 0; listPackage has no initializer, so it is null until it is
 * assigned or read.
 */
namespace GameRecommend
{
	using System.Text;
	using System.Collections.Generic;
	using Wup.Jce;

	public sealed class SelectGameByPackageReq : JceStruct
	{
        public List<string> listPackage { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// The object cast routes the list through the object overload of Write.
			_os.Write((object)listPackage, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			listPackage = (List<string>)_is.Read(listPackage, 0, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(listPackage, "listPackage");

		}
	}
}
