/*
 * Response struct carrying a default comm item (tag 0), a default style item (tag 1) and a list of
 * style items (tag 2). WriteTo, ReadFrom and Display walk these three in the same tag order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GetEffectsMessengerListRsp : JceStruct
	{
		public GetEffectsMessengerListRsp()
		{
		}


		public EffectsMessengerSimpleCommItem tRoomDefaultComm {get; set;}

		public EffectsMessengerSimpleStyleItem tRoomDefaultStyle {get; set;}

		/// <summary>
		/// It has no initializer, so it is null on a new instance.
		/// </summary>
		public List<EffectsMessengerSimpleStyleItem> vRoomBusiStyleList {get; set;}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tRoomDefaultComm, 0);
			_os.Write(tRoomDefaultStyle, 1);
			_os.Write(vRoomBusiStyleList, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			tRoomDefaultComm = (EffectsMessengerSimpleCommItem) _is.Read(tRoomDefaultComm, 0, false);
			tRoomDefaultStyle = (EffectsMessengerSimpleStyleItem) _is.Read(tRoomDefaultStyle, 1, false);
			// Tag 2 is read as a list and cast to List of EffectsMessengerSimpleStyleItem.
			vRoomBusiStyleList = (List<EffectsMessengerSimpleStyleItem>) _is.Read(vRoomBusiStyleList, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os,_level);
			d.Display(tRoomDefaultComm, "tRoomDefaultComm");
			d.Display(tRoomDefaultStyle, "tRoomDefaultStyle");
			d.Display(vRoomBusiStyleList, "vRoomBusiStyleList");
		}
	}
}
