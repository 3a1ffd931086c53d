using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 快速下单
	/// 开黑快速下单
	/// </summary>
	public sealed class QuickOrderPrice : JceStruct
	{
		/// <summary>
		/// 最小价格
		/// 最小价格
		/// 最小价格字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private int _iMinPrice;

		/// <summary>
		/// 最大价格
		/// 最大价格
		/// 最大价格字段索引-从0开始
		/// <br>required: true</br>
		/// </summary>
		private int _iMaxPrice;

		/// <summary>
		/// 最小价格
		/// </summary>
		public int iMinPrice
		{
			get => _iMinPrice;
			set => _iMinPrice = value;
		}

		/// <summary>
		/// 最大价格
		/// </summary>
		public int iMaxPrice
		{
			get => _iMaxPrice;
			set => _iMaxPrice = value;
		}

		/// <summary>
		/// Tag 0 is the minimum and tag 1 the maximum. Swapping them in one method but not the
		/// other silently inverts the range.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iMinPrice, 0);
			_os.Write(iMaxPrice, 1);
		}

		/// <summary>
		/// An absent tag leaves that bound at its current value, which is zero on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iMinPrice = _is.Read(iMinPrice, 0, false);
			iMaxPrice = _is.Read(iMaxPrice, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var d = new JceDisplayer(_os, _level);
			d.Display(iMinPrice, "iMinPrice");
			d.Display(iMaxPrice, "iMaxPrice");
		}
	}
}
