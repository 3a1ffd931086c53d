/*
 * Describes a sub-tag as an id, a name, a color string and a type number at JCE tags 0 to 3,
 * written, read and printed in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 主播子标签信息
	/// </summary>
	public sealed class MSubTagInfo : JceStruct
	{
		public int iId
		{
			get
			{
				return this._iId;
			}

			set
			{
				this._iId = value;
			}
		}

		public string sName
		{
			get
			{
				return this._sName;
			}

			set
			{
				this._sName = value;
			}
		}

		public string sColor
		{
			get
			{
				return this._sColor;
			}

			set
			{
				this._sColor = value;
			}
		}

		public int iType
		{
			get
			{
				return this._iType;
			}

			set
			{
				this._iType = value;
			}
		}

		/// <summary>
		/// 写到一个流
		/// </summary>
		/// <param name="_os">输出流</param>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iId, 0);
			_os.Write(this.sName, 1, false);
			_os.Write(this.sColor, 2, false);
			// iType at tag 3 is the only field here beyond the three that MTagInfo also places at
			// tags 0 to 2 with the same names.
			_os.Write(this.iType, 3);
		}

		/// <summary>
		/// 从流中读
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iId = _is.Read(this.iId, 0, false);
			this.sName = _is.Read(this.sName, 1, false);
			this.sColor = _is.Read(this.sColor, 2, false);
			this.iType = _is.Read(this.iType, 3, false);
		}

		/// <summary>
		/// 格式化输出
		/// </summary>
		/// <param name="_os">输出</param>
		/// <param name="_level">层级</param>
		public override void Display(StringBuilder _os, int _level)
		{
			var displayer = new JceDisplayer(_os, _level);
			displayer.Display(this.iId, "iId");
			displayer.Display(this.sName, "sName");
			displayer.Display(this.sColor, "sColor");
			displayer.Display(this.iType, "iType");
		}

		private int _iId;

		private int _iType;

		/// <summary>
		/// Name and color start as empty strings while both ints start at 0, so unset fields never
		/// read as null.
		/// </summary>
		private string _sName = "";

		private string _sColor = "";
	}
}
