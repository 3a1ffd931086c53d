/*
 * Response struct wrapping a single LiveViewLimitInfo struct at tag 0, which WriteTo, ReadFrom and
 * Display each handle.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GetLiveViewLimitInfoRsp : JceStruct
	{
		public GetLiveViewLimitInfoRsp()
		{
		}

		#region 成员变量

		public LiveViewLimitInfo tLimitInfo {get; set;}

		#endregion

		#region 序列化

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tLimitInfo, 0);
		}

		#endregion

		#region 反序列化

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Read's result is cast back to LiveViewLimitInfo; a new instance starts with null
			// here.
			tLimitInfo = (LiveViewLimitInfo) _is.Read(tLimitInfo, 0, false);
		}

		#endregion

		#region 输出

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os,_level);
			d.Display(tLimitInfo, "tLimitInfo");
		}

		#endregion
	}
}
