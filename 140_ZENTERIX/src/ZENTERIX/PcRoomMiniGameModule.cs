/*
 * Carries one AD.MiniGameRankItem and a string-to-string map of extra values, which are written,
 * read and displayed as Jce tags 0 and 2.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class PcRoomMiniGameModule : JceStruct
	{
		public PcRoomMiniGameModule()
		{
		}

		public AD.MiniGameRankItem tMiniGameInfo { get; set; }

		public Dictionary<string, string> mpExtra { get; set; }

		/// <summary>
		/// Tag 1 is not used: the map goes under tag 2 here, and ReadFrom reads it from tag 2, so
		/// both sides must keep that number.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tMiniGameInfo, 0);
			_os.Write(this.mpExtra, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tMiniGameInfo = (AD.MiniGameRankItem)_is.Read(this.tMiniGameInfo, 0, false);
			this.mpExtra = (Dictionary<string, string>)_is.Read(this.mpExtra, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tMiniGameInfo, "tMiniGameInfo");
			// The map is displayed through the generic overload, with both type arguments given as
			// string.
			jceDisplayer.Display<string, string>(this.mpExtra, "mpExtra");
		}
	}
}
