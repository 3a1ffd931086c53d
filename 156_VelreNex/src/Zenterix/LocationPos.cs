/*
 * Stores a latitude and longitude pair as doubles at JCE tags 0 and 1, written, read and displayed
 * in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 位置坐标（纬度、经度）
	/// </summary>
	public sealed class LocationPos : JceStruct
	{
		public double lat
		{
			get
			{
				return this._lat;
			}

			set
			{
				this._lat = value;
			}
		}

		public double lng
		{
			get
			{
				return this._lng;
			}

			set
			{
				this._lng = value;
			}
		}

		/// <summary>
		/// 写入到流
		/// </summary>
		/// <param name="_os">输出流</param>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lat, 0);
			_os.Write(this.lng, 1);
		}

		/// <summary>
		/// 从流中读取
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			// Tag order matches WriteTo: lat at 0, lng at 1.
			this.lat = _is.Read(this.lat, 0, false);
			this.lng = _is.Read(this.lng, 1, false);
		}

		/// <summary>
		/// 格式化输出
		/// </summary>
		/// <param name="_os">输出</param>
		/// <param name="_level">层级</param>
		public override void Display(StringBuilder _os, int _level)
		{
			var displayer = new JceDisplayer(_os, _level);
			displayer.Display(this.lat, "lat");
			displayer.Display(this.lng, "lng");
		}

		/// <summary>
		/// Both coordinates start at -1 rather than 0, so a new instance that is written without
		/// being set sends -1 for lat and lng.
		/// </summary>
		private double _lat = -1d;

		private double _lng = -1d;
	}
}
