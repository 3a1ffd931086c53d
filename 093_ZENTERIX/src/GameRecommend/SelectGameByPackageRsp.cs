/*
 * Returns a list of SelectGameByPackageDetailRsp structs under tag 0, with each entry encoding its
 * own three tags nested inside the list.
 */
namespace GameRecommend
{
	using System.Text;
	using System.Collections.Generic;
	using Wup.Jce;

	public sealed class SelectGameByPackageRsp : JceStruct
	{
        /// <summary>
        /// Has no initializer, so the list is null until it is set or read.
        /// </summary>
        public List<SelectGameByPackageDetailRsp> listGameInfo { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)listGameInfo, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			listGameInfo = (List<SelectGameByPackageDetailRsp>)_is.Read(listGameInfo, 0, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(listGameInfo, "listGameInfo");

		}
	}
}
