/*
 * Wraps a single GameRecommend.GameDetailPc under Jce tag 0, so that entry can be written, read
 * back and displayed as a structure of its own.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class PcRoomGameModule : JceStruct
	{
		public PcRoomGameModule()
		{
		}

		public GameRecommend.GameDetailPc tGameInfo { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tGameInfo, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tGameInfo = (GameRecommend.GameDetailPc)_is.Read(this.tGameInfo, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display(this.tGameInfo, "tGameInfo");
		}
	}
}
