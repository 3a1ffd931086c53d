/*
 * Response record holding one channel pair, written and read at Jce tag 0 as an optional field and
 * printed by Display under its name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GetMobilePresenterChannelRsp : Wup.Jce.JceStruct
	{
		public ZENTERIX.ChannelPair tChannelPair{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tChannelPair, 0);

		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tChannelPair = _is.Read(this.tChannelPair, 0, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tChannelPair, "tChannelPair");
		}
	}
}
