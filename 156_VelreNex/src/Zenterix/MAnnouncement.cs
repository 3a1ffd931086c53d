/*
 * Represents an announcement with a numeric id, content text, an action string, a close flag and a
 * validity number, serialized as JCE tags 0 to 4. WriteTo, ReadFrom and Display walk the fields in
 * the same tag order, so the three methods must change together.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 公告
	/// </summary>
	public sealed class MAnnouncement : JceStruct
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

		public string sContent
		{
			get
			{
				return this._sContent;
			}

			set
			{
				this._sContent = value;
			}
		}

		public string sAction
		{
			get
			{
				return this._sAction;
			}

			set
			{
				this._sAction = value;
			}
		}

		public bool bEnableClose
		{
			get
			{
				return this._bEnableClose;
			}

			set
			{
				this._bEnableClose = value;
			}
		}

		public int iValidTime
		{
			get
			{
				return this._iValidTime;
			}

			set
			{
				this._iValidTime = value;
			}
		}

		/// <summary>
		/// 写到一个流
		/// </summary>
		/// <param name="_os">输出流</param>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iId, 0);
			_os.Write(this.sContent, 1, false);
			_os.Write(this.sAction, 2, false);
			// The bool goes at tag 3 and the int validity at tag 4. ReadFrom reads these same
			// tags, so their numbers must stay in step with the peer's layout.
			_os.Write(this.bEnableClose, 3);
			_os.Write(this.iValidTime, 4);
		}

		/// <summary>
		/// 从流中读
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iId = _is.Read(this.iId, 0, false);
			this.sContent = _is.Read(this.sContent, 1, false);
			this.sAction = _is.Read(this.sAction, 2, false);
			this.bEnableClose = _is.Read(this.bEnableClose, 3, false);
			this.iValidTime = _is.Read(this.iValidTime, 4, false);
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
			displayer.Display(this.sContent, "sContent");
			displayer.Display(this.sAction, "sAction");
			displayer.Display(this.bEnableClose, "bEnableClose");
			displayer.Display(this.iValidTime, "iValidTime");
		}

		private int _iId;

		/// <summary>
		/// Both strings start empty, so no unset text property reads as null.
		/// </summary>
		private string _sContent = "";

		private string _sAction = "";

		/// <summary>
		/// bEnableClose starts true, not false, so a fresh instance that is written without setting
		/// it sends true.
		/// </summary>
		private bool _bEnableClose = true;

		private int _iValidTime;
	}
}
