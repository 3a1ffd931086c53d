/*
 * Describes a tag as an id, a name and a color string at JCE tags 0 to 2. MapGameFixInfo keeps a
 * list of these in its vTags field.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 主播标签信息
	/// </summary>
	public sealed class MTagInfo : JceStruct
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

		/// <summary>
		/// 写到一个流
		/// </summary>
		/// <param name="_os">输出流</param>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iId, 0);
			_os.Write(this.sName, 1, false);
			_os.Write(this.sColor, 2, false);
		}

		/// <summary>
		/// 从流中读
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			// Reads follow WriteTo's tags one for one, so any renumbering must be made on both
			// sides, and on the peer, together.
			this.iId = _is.Read(this.iId, 0, false);
			this.sName = _is.Read(this.sName, 1, false);
			this.sColor = _is.Read(this.sColor, 2, false);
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
		}

		private int _iId;

		/// <summary>
		/// Strings start empty, so Display shows empty text rather than null for an instance never
		/// filled in.
		/// </summary>
		private string _sName = "";

		private string _sColor = "";
	}
}
