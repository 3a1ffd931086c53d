/*
 * Holds a paged response: a list of PcRecItem entries, a context byte list, two ints and a long,
 * under JCE tags 0 to 4 in property order. ReadFrom mirrors WriteTo, and Display prints each field
 * by name.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetPcRecListFlowByGameRsp : JceStruct
	{
		/// <summary>
		/// The three value-typed backing fields start at 0. ReadFrom keeps those zeros if tags 2 to
		/// 4 are missing from the stream.
		/// </summary>
		private int _iHasMore;
		private int _iMaxPage;
		private long _lTotalLive;
		public List<PcRecItem> vItems { get; set; }		/// 瀑布流Items
		public List<byte> vContext { get; set; }		/// 上下文
		public int iHasMore
		{
			get => _iHasMore;
			set => _iHasMore = value;
		}
		public int iMaxPage
		{
			get => _iMaxPage;
			set => _iMaxPage = value;
		}
		public long lTotalLive
		{
			get => _lTotalLive;
			set => _lTotalLive = value;
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)vItems, 0);
			_os.Write(vContext, 1);
			_os.Write(iHasMore, 2);
			_os.Write(iMaxPage, 3);
			_os.Write(lTotalLive, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vItems = (List<PcRecItem>)_is.Read<List<PcRecItem>>(vItems, 0, false);
			this.vContext = (List<byte>)_is.Read<List<byte>>(vContext, 1, false);
			this.iHasMore = _is.Read(this.iHasMore, 2, false);
			this.iMaxPage = _is.Read(this.iMaxPage, 3, false);
			this.lTotalLive = _is.Read(this.lTotalLive, 4, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<PcRecItem>(this.vItems, "vItems");
			_ds.Display<byte>(this.vContext, "vContext");
			_ds.Display(this.iHasMore, "iHasMore");
			_ds.Display(this.iMaxPage, "iMaxPage");
			_ds.Display(this.lTotalLive, "lTotalLive");
		}
	}

}
