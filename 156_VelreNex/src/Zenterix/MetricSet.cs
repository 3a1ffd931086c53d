using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 指标集
	/// </summary>
	public sealed class MetricSet : JceStruct
	{
		/// <summary>
		/// 用户ID
		/// </summary>
		public UserId tId
		{
			get;
			set;
		}

		/// <summary>
		/// 指标列表
		/// </summary>
		public List<Metric> vMetric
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
			_os.Write(this.tId, 0);
			_os.Write(this.vMetric, 1);
		}

		/// <summary>
		/// 从流中读
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			// Unlike the other types here, both fields are read as required. A stream lacking tag
			// 0 or 1 makes decoding fail instead of keeping the current value.
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, true);
			this.vMetric = (List<Metric>)_is.Read<List<Metric>>(this.vMetric, 1, true);
		}

		/// <summary>
		/// 格式化输出
		/// </summary>
		/// <param name="_os">输出</param>
		/// <param name="_level">层级</param>
		public override void Display(StringBuilder _os, int _level)
		{
			var displayer = new JceDisplayer(_os, _level);
			displayer.Display<UserId>(this.tId, "tId");
			displayer.Display<Metric>(this.vMetric, "vMetric");
		}
	}
}
