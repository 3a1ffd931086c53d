/*
 * Wraps a list of GameRelease.LiveRoomPopupWindow items under Jce tag 0; the list is null on a new
 * instance until it is assigned or read from a stream.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class PcRoomHandleGameModule : JceStruct
	{
		public PcRoomHandleGameModule()
		{
		}

		public List<GameRelease.LiveRoomPopupWindow> vHandleGame { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.vHandleGame, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vHandleGame = _is.Read<List<GameRelease.LiveRoomPopupWindow>>(this.vHandleGame, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display(this.vHandleGame, "vHandleGame");
		}
	}
}
