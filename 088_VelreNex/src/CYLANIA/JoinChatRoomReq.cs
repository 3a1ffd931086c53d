/*
 * Request to enter a chat room. WriteTo encodes tId, sAppId, sRoomId and the mpData extension map
 * under tags 0 to 3, ReadFrom reads them back under the same tags, and Display prints them with
 * their names. Its layout matches LeaveChatRoomReq for tags 0 to 2 and adds the map at tag 3.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
	/// <summary>
	/// 进入聊天房上行
	/// </summary>
	public sealed class JoinChatRoomReq : JceStruct
	{
		/// <summary>
		/// 请求人id
		/// </summary>
		public BizUserId tId { get; set; }

		/// <summary>
		/// 业务bid
		/// </summary>
		public string sAppId
		{
			get
			{
				return this._sAppId;
			}
			set
			{
				this._sAppId = value;
			}
		}

		/// <summary>
		/// 房间bid标识
		/// </summary>
		public string sRoomId
		{
			get
			{
				return this._sRoomId;
			}
			set
			{
				this._sRoomId = value;
			}
		}

		/// <summary>
		/// 扩展字段
		/// </summary>
		public Dictionary<string, string> mpData { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.sAppId, 1, false);
			_os.Write(this.sRoomId, 2, false);
			_os.Write(this.mpData, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each Read gets the property's current value along with the tag; on a new instance
			// tId and mpData are still null at this point.
			this.tId = _is.Read(this.tId, 0, false);
			this.sAppId = _is.Read(this.sAppId, 1, false);
			this.sRoomId = _is.Read(this.sRoomId, 2, false);
			this.mpData = _is.Read(this.mpData, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.sAppId, "sAppId");
			jceDisplayer.Display(this.sRoomId, "sRoomId");
			jceDisplayer.Display(this.mpData, "mpData");
		}

		private string _sAppId = "";

		private string _sRoomId = "";
	}
}
