/*
 * Holds a response with two PcRecItem lists, a context byte list and two ints, written under JCE
 * tags 0 to 4 in property order. ReadFrom reads each tag back into the same property, and Display
 * prints all five by name. The two ints have private backing fields, so they are 0 on a new
 * object.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetPcHomePageHeaderRsp : JceStruct
	{
		private int _iHasMore;
		private int _iCardShowLine;
		public List<PcRecItem> vFocusContent { get; set; }		/// 关注内容
		public List<PcRecItem> vRcmdContent { get; set; }		/// 推荐内容
		public List<byte> vContext { get; set; }		/// 上下文
		public int iHasMore
		{
			get => _iHasMore;
			set => _iHasMore = value;
		}
		public int iCardShowLine
		{
			get => _iCardShowLine;
			set => _iCardShowLine = value;
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)vFocusContent, 0);
			_os.Write((object)vRcmdContent, 1);
			_os.Write(vContext, 2);
			_os.Write(iHasMore, 3);
			_os.Write(iCardShowLine, 4);
		}

		/// <summary>
		/// Every read is optional and falls back to the current value. A stream that stops after
		/// tag 2 leaves iHasMore and iCardShowLine at 0 on a fresh object.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.vFocusContent = (List<PcRecItem>)_is.Read<List<PcRecItem>>(vFocusContent, 0, false);
			this.vRcmdContent = (List<PcRecItem>)_is.Read<List<PcRecItem>>(vRcmdContent, 1, false);
			this.vContext = (List<byte>)_is.Read<List<byte>>(vContext, 2, false);
			this.iHasMore = _is.Read(this.iHasMore, 3, false);
			this.iCardShowLine = _is.Read(this.iCardShowLine, 4, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<PcRecItem>(this.vFocusContent, "vFocusContent");
			_ds.Display<PcRecItem>(this.vRcmdContent, "vRcmdContent");
			_ds.Display<byte>(this.vContext, "vContext");
			_ds.Display(this.iHasMore, "iHasMore");
			_ds.Display(this.iCardShowLine, "iCardShowLine");
		}
	}

}
