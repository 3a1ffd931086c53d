using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 贵族属性
	/// </summary>
	public sealed class NobleLevelInfo : JceStruct
	{
		/// <summary>
		/// 贵族
		/// 贵族字段值
		/// 贵族字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private int _iNobleLevel;

		/// <summary>
		/// 属性类型
		/// 属性字段值
		/// 属性字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private int _iAttrType;

		/// <summary>
		/// 贵族
		/// </summary>
		public int iNobleLevel
		{
			get => _iNobleLevel;
			set => _iNobleLevel = value;
		}

		/// <summary>
		/// 属性类型
		/// </summary>
		public int iAttrType
		{
			get => _iAttrType;
			set => _iAttrType = value;
		}

		/// <summary>
		/// Tags 0 and 1 form the wire contract. ReadFrom must use the same numbers, and renumbering
		/// them breaks existing peers.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iNobleLevel, 0);
			_os.Write(iAttrType, 1);
		}

		/// <summary>
		/// Both reads are optional, so an absent tag leaves the current value, which is zero on a
		/// fresh instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iNobleLevel = _is.Read(iNobleLevel, 0, false);
			iAttrType = _is.Read(iAttrType, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var d = new JceDisplayer(_os, _level);
			d.Display(iNobleLevel, "iNobleLevel");
			d.Display(iAttrType, "iAttrType");
		}
	}
}
