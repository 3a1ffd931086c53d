/*
 * Carries a relation query as two JCE fields, a nested UserId at tag 0 and a long uid at tag 1.
 * WriteTo emits them, ReadFrom reads them back by the same tags and Display prints them under
 * their property names.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// Huya的获取关系请求
	/// </summary>
	public sealed class GetRelationReq : JceStruct
	{
		public UserId tId
		{
			get;
			set;
		}

		public long lUid
		{
			get
			{
				return this._lUid;
			}

			set
			{
				this._lUid = value;
			}
		}

		/// <summary>
		/// 写入到流
		/// </summary>
		/// <param name="_os">输出流</param>
		public override void WriteTo(JceOutputStream _os)
		{
            _os.Write(this.tId, 0);
            // lUid goes at tag 1, after tId at tag 0. ReadFrom uses the same numbers, so changing
            // a tag on one side alone makes the two sides disagree.
            _os.Write(this.lUid, 1);
		}

		/// <summary>
		/// 从流中读取
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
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
			displayer.Display(this.lUid, "lUid");
		}

		private long _lUid;
	}
}
