/*
 * Response to the page request: a message, a list of LiveBoxPageModule entries and a red-dot
 * count, encoded at tags 0, 1 and 2 in both WriteTo and ReadFrom. Each module carries its own type
 * code and raw byte payload. The page content therefore arrives as typed byte blobs that nothing
 * in this class decodes.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
	/// <summary>
	///拉取开加宝箱页面信息响应
	/// </summary>
	public sealed class GetLiveBoxPageRsp : JceStruct
	{
		private string _sMessage = "";
		/// <summary>
		///错误信息
		/// </summary>
		public string sMessage
		{
			get
			{
				return _sMessage;
			}
			set
			{
				_sMessage = value;
			}
		}
		/// <summary>
		///样式数据
		/// </summary>
		public List<LiveBoxPageModule> vModule
		{
			get;
			set;
		} = null;

		private int _iRedDotNum = 0;
		/// <summary>
		///角标数量
		/// </summary>
		public int iRedDotNum
		{
			get
			{
				return _iRedDotNum;
			}
			set
			{
				_iRedDotNum = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sMessage, 0, true);
			_os.Write(vModule, 1);
			_os.Write(iRedDotNum, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			sMessage = _is.Read(sMessage, 0, false);
			// vModule is null, not empty, when tag 1 is absent on a new instance, so walking it
			// needs a null check.
			vModule = (List<LiveBoxPageModule>)_is.Read(vModule, 1, false);
			iRedDotNum = _is.Read(iRedDotNum, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sMessage, "sMessage");
			_ds.Display(vModule, "vModule");
			_ds.Display(iRedDotNum, "iRedDotNum");
		}
	};
}
