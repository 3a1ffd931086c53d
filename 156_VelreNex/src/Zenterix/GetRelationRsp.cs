using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// Huya的获取关系响应
	/// </summary>
	public sealed class GetRelationRsp : JceStruct
	{
		public RelationItem tItem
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
			// Written under tag 0, the same tag ReadFrom looks for.
			_os.Write(this.tItem, 0);
		}

		/// <summary>
		/// 从流中读取
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			// An absent tag 0 leaves tItem unchanged rather than failing the read.
			this.tItem = (RelationItem)_is.Read<RelationItem>(this.tItem, 0, false);
		}

		/// <summary>
		/// 格式化输出
		/// </summary>
		/// <param name="_os">输出</param>
		/// <param name="_level">层级</param>
		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display<RelationItem>(this.tItem, "tItem");
		}
	}
}
