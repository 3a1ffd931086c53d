/*
 * Wraps a list of MixGameRankItem entries under Jce tag 0; the list is read back with the generic
 * list overload and printed by name in Display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class PcRoomMixGameRankModule : JceStruct
	{
		public PcRoomMixGameRankModule()
		{
		}

		public List<MixGameRankItem> vMixRank { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.vMixRank, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vMixRank = _is.Read<List<MixGameRankItem>>(this.vMixRank, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display(this.vMixRank, "vMixRank");
		}
	}
}
