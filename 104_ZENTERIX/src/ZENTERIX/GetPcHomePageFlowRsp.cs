/*
 * Holds a response with a list of PcRecItem entries, two opaque byte lists and an int, under JCE
 * tags 0 to 3 in property order. ReadFrom mirrors WriteTo tag for tag, and Display prints each
 * field by name.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetPcHomePageFlowRsp : JceStruct
	{
		/// <summary>
		/// Backing field for iHasMore. It starts at 0, and ReadFrom keeps that value when tag 3 is
		/// absent.
		/// </summary>
		private int _iHasMore;
		public List<PcRecItem> vRcmdLive { get; set; }		/// 推荐直播
		public List<byte> vACMasterList { get; set; }		/// ACmaster
		public List<byte> vContext { get; set; }		/// 上下文
		public int iHasMore
		{
			get => _iHasMore;
			set => _iHasMore = value;
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)vRcmdLive, 0);
			_os.Write(vACMasterList, 1);
			_os.Write(vContext, 2);
			_os.Write(iHasMore, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vRcmdLive = (List<PcRecItem>)_is.Read<List<PcRecItem>>(vRcmdLive, 0, false);
			this.vACMasterList = (List<byte>)_is.Read<List<byte>>(vACMasterList, 1, false);
			this.vContext = (List<byte>)_is.Read<List<byte>>(vContext, 2, false);
			this.iHasMore = _is.Read(this.iHasMore, 3, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<PcRecItem>(this.vRcmdLive, "vRcmdLive");
			_ds.Display<byte>(this.vACMasterList, "vACMasterList");
			_ds.Display<byte>(this.vContext, "vContext");
			_ds.Display(this.iHasMore, "iHasMore");
		}
	}

}
