/*
 * Pairs a module type code at tag 0 with an opaque byte list at tag 1. Nothing here decodes vData,
 * so its meaning rests entirely on iType.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	public sealed class LiveBoxPageModule : JceStruct
	{
		private int _iType = 0;
		/// <summary>
		///样式类型：4-Banner区内营销活动，5-Banner区收益任务，6-宝箱面板，11-授权提示
		/// </summary>
		public int iType
		{
			get
			{
				return _iType;
			}
			set
			{
				_iType = value;
			}
		}
		/// <summary>
		///按样式类型对应的数据
		/// </summary>
		public List<byte> vData
		{
			get;
			set;
		} = null;

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iType, 0);
			_os.Write(vData, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			iType = _is.Read(iType, 0, false);
			vData = (List<byte>)_is.Read(vData, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iType, "iType");
			_ds.Display(vData, "vData");
		}
	};
}
