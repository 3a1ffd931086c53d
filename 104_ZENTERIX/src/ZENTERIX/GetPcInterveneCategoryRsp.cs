/*
 * Holds a response with two int-keyed maps, one to CategoryInfo and one to PcSectionInfo, plus a
 * long, encoded under JCE tags 0, 1 and 2. WriteTo, ReadFrom and Display all handle the fields in
 * that order.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetPcInterveneCategoryRsp : JceStruct
	{
		private long _lNow;
		public Dictionary<int, CategoryInfo> mpPos2Category { get; set; }		/// <展示位置, 干预分类信息>
		public Dictionary<int, PcSectionInfo> mpPos2PcSesction { get; set; }		/// 频道主页的module位置
		public long lNow
		{
			get => _lNow;
			set => _lNow = value;
		}
		public override void WriteTo(JceOutputStream _os)
		{
			// Both maps go through the IDictionary overload of Write. The property name
			// mpPos2PcSesction is also the label Display prints, so renaming it changes the
			// displayed text.
			_os.Write((System.Collections.IDictionary)mpPos2Category, 0);
			_os.Write((System.Collections.IDictionary)mpPos2PcSesction, 1);
			_os.Write(lNow, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.mpPos2Category = (Dictionary<int, CategoryInfo>)_is.Read<Dictionary<int, CategoryInfo>>(mpPos2Category, 0, false);
			this.mpPos2PcSesction = (Dictionary<int, PcSectionInfo>)_is.Read<Dictionary<int, PcSectionInfo>>(mpPos2PcSesction, 1, false);
			this.lNow = _is.Read(this.lNow, 2, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<int, CategoryInfo>(this.mpPos2Category, "mpPos2Category");
			_ds.Display<int, PcSectionInfo>(this.mpPos2PcSesction, "mpPos2PcSesction");
			_ds.Display(this.lNow, "lNow");
		}
	}

}
