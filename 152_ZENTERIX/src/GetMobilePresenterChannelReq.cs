/*
 * Request record for the Jce wire format. WriteTo writes the user id at tag 0 and the channel-pair
 * list at tag 1, ReadFrom reads the same tags back as optional, and Display prints both fields by
 * name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GetMobilePresenterChannelReq : Wup.Jce.JceStruct
	{
		public ZENTERIX.UserId tId{
			get;
			set;
		}

		public System.Collections.Generic.List<ZENTERIX.ChannelPair> vChannelPair{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.vChannelPair, 1);

		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = _is.Read(this.tId, 0, false);
			// The read result comes back untyped, so it is cast to the list type.
			this.vChannelPair = (System.Collections.Generic.List<ZENTERIX.ChannelPair>)_is.Read(this.vChannelPair, 1, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.vChannelPair, "vChannelPair");
		}
	}
}
