/*
 * Request to leave a chat room, encoding only the requester id, app id and room id under tags 0 to
 * 2, the same three tags JoinChatRoomReq starts with. ReadFrom reads the tags back in the order
 * WriteTo writes them, and Display prints them by name.
 */
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
	/// <summary>
	/// 离开聊天房上行
	/// </summary>
	public sealed class LeaveChatRoomReq : JceStruct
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

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.sAppId, 1, false);
			_os.Write(this.sRoomId, 2, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = _is.Read(this.tId, 0, false);
			this.sAppId = _is.Read(this.sAppId, 1, false);
			this.sRoomId = _is.Read(this.sRoomId, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.sAppId, "sAppId");
			jceDisplayer.Display(this.sRoomId, "sRoomId");
		}

		/// <summary>
		/// Both id strings default to "" rather than null, while tId has no initializer and starts
		/// null.
		/// </summary>
		private string _sAppId = "";

		private string _sRoomId = "";
	}
}
