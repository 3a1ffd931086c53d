using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 游戏（主播）后台配置映射对象
	/// </summary>
	public sealed class MapGameFixInfo : JceStruct
	{
		/// <summary>
		/// 游戏配置信息，key-gameid
		/// </summary>
		public Dictionary<int, GameFixInfo> mGameFixInfo
		{
			get;
			set;
		}

		/// <summary>
		/// 主播标签信息
		/// </summary>
		public List<MTagInfo> vTags
		{
			get;
			set;
		}

		/// <summary>
		/// 写到一个流
		/// </summary>
		/// <param name="_os">输出流</param>
		public override void WriteTo(JceOutputStream _os)
		{
			// The dictionary goes under tag 0 and the tag list under tag 1. Both properties are
			// null until they are assigned or read.
			_os.Write(this.mGameFixInfo, 0);
			_os.Write(this.vTags, 1);
		}

		/// <summary>
		/// 从流中读
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			// These reads are optional, so an absent tag leaves the existing dictionary or list as
			// it was.
			this.mGameFixInfo = (Dictionary<int, GameFixInfo>)_is.Read<Dictionary<int, GameFixInfo>>(this.mGameFixInfo, 0, false);
			this.vTags = (List<MTagInfo>)_is.Read<List<MTagInfo>>(this.vTags, 1, false);
		}

		/// <summary>
		/// 格式化输出
		/// </summary>
		/// <param name="_os">输出</param>
		/// <param name="_level">层级</param>
		public override void Display(StringBuilder _os, int _level)
		{
			var displayer = new JceDisplayer(_os, _level);
			displayer.Display(this.mGameFixInfo, "mGameFixInfo");
			displayer.Display<MTagInfo>(this.vTags, "vTags");
		}
	}
}
