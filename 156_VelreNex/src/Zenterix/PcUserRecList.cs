/*
 * Wraps a UserRecListReq and a UserRecListRsp with one extra int each: the request adds iPage
 * beside the inner request, and the response adds iMaxPage beside the inner response. Each class
 * puts the wrapped struct at JCE tag 0 and its int at tag 1, and WriteTo, ReadFrom and Display
 * follow that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// PC推荐-请求
	/// </summary>
	public sealed class PcUserRecListReq : JceStruct
	{
		/// <summary>
		/// tSubReq has no initializer, so it is null until set or read; only iPage has a backing
		/// field, which starts at 0.
		/// </summary>
		public UserRecListReq tSubReq
		{
			get;
			set;
		}

		public int iPage
		{
			get
			{
				return this._iPage;
			}

			set
			{
				this._iPage = value;
			}
		}

		/// <summary>
		/// 写入到流
		/// </summary>
		/// <param name="_os">输出流</param>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tSubReq, 0);
			_os.Write(this.iPage, 1);
		}

		/// <summary>
		/// 从流中读取
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			// The int at tag 1 is read after the nested request at tag 0, matching WriteTo.
			this.tSubReq = (UserRecListReq)_is.Read<UserRecListReq>(this.tSubReq, 0, false);
			this.iPage = _is.Read(this.iPage, 1, false);
		}

		/// <summary>
		/// 格式化输出
		/// </summary>
		/// <param name="_os">输出</param>
		/// <param name="_level">层级</param>
		public override void Display(StringBuilder _os, int _level)
		{
			var displayer = new JceDisplayer(_os, _level);
			displayer.Display<UserRecListReq>(this.tSubReq, "tSubReq");
			displayer.Display(this.iPage, "iPage");
		}

		private int _iPage;
	}

	/// <summary>
	/// PC推荐-响应
	/// </summary>
	public sealed class PcUserRecListRsp : JceStruct
	{
		/// <summary>
		/// tSubRsp carries the inner response at tag 0; iMaxPage beside it starts at 0 until read
		/// from tag 1.
		/// </summary>
		public UserRecListRsp tSubRsp
		{
			get;
			set;
		}

		public int iMaxPage
		{
			get
			{
				return this._iMaxPage;
			}

			set
			{
				this._iMaxPage = value;
			}
		}

		/// <summary>
		/// 写入到流
		/// </summary>
		/// <param name="_os">输出流</param>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tSubRsp, 0);
			_os.Write(this.iMaxPage, 1);
		}

		/// <summary>
		/// 从流中读取
		/// </summary>
		/// <param name="_is">输入流</param>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tSubRsp = (UserRecListRsp)_is.Read<UserRecListRsp>(this.tSubRsp, 0, false);
			this.iMaxPage = _is.Read(this.iMaxPage, 1, false);
		}

		/// <summary>
		/// 格式化输出
		/// </summary>
		/// <param name="_os">输出</param>
		/// <param name="_level">层级</param>
		public override void Display(StringBuilder _os, int _level)
		{
			var displayer = new JceDisplayer(_os, _level);
			displayer.Display<UserRecListRsp>(this.tSubRsp, "tSubRsp");
			displayer.Display(this.iMaxPage, "iMaxPage");
		}

		private int _iMaxPage;
	}
}
