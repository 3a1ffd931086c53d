using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// Huya的获取限制观看信息响应
	/// </summary>
	public sealed class GetLiveViewLimitInfoRsp : JceStruct
	{
		public LiveViewLimitInfo tLimitInfo
		{
			get;
			set;
		}

		/// <summary>
		/// 写入到流
		/// </summary>
		/// <param name="_os">输出流</param>
		public override void WriteTo(JceOutputStream _os)
		{
            // The single field travels under tag 0, and ReadFrom looks for the same tag, so the
            // two must change together.
            _os.Write(this.tLimitInfo, 0);
		}

		/// <summary>
		/// 从流中读取
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			// This read is optional, so when tag 0 is absent tLimitInfo keeps whatever it held
			// before the call.
			this.tLimitInfo = (LiveViewLimitInfo)_is.Read<LiveViewLimitInfo>(this.tLimitInfo, 0, false);
		}

		/// <summary>
		/// 格式化输出
		/// </summary>
		/// <param name="_os">输出</param>
		/// <param name="_level">层级</param>
		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display<LiveViewLimitInfo>(this.tLimitInfo, "tLimitInfo");
		}
	}
}
