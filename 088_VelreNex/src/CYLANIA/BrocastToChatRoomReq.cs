/*
 * Carries a room broadcast request over the JCE tagged wire format. WriteTo encodes the requester
 * id, app id, room id, payload bytes and broadcast uri under tags 0 to 4. ReadFrom decodes the
 * same tags back into the properties, and Display prints them by name for debugging. The two
 * strings and iUri start at "" and 0 through their backing fields. tId and vData have no
 * initializer and stay null until set or read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
	/// <summary>
	/// 房间内广播消息上行
	/// </summary>
	public sealed class BrocastToChatRoomReq : JceStruct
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
		/// 数据体
		/// </summary>
		public List<byte> vData { get; set; }

		/// <summary>
		/// 推送的广播协议uri
		/// </summary>
		public int iUri
		{
			get
			{
				return this._iUri;
			}
			set
			{
				this._iUri = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Tags 0 to 4 here must match ReadFrom one for one; renumbering only one side would
			// put a wire value into the wrong property.
			_os.Write(this.tId, 0);
			_os.Write(this.sAppId, 1, false);
			_os.Write(this.sRoomId, 2, false);
			_os.Write(this.vData, 3);
			_os.Write(this.iUri, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = _is.Read(this.tId, 0, false);
			this.sAppId = _is.Read(this.sAppId, 1, false);
			this.sRoomId = _is.Read(this.sRoomId, 2, false);
			// Like the other Read calls, this passes the property's current value with the tag,
			// and on a new instance vData is still null here.
			this.vData = _is.Read(this.vData, 3, false);
			this.iUri = _is.Read(this.iUri, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.sAppId, "sAppId");
			jceDisplayer.Display(this.sRoomId, "sRoomId");
			jceDisplayer.Display(this.vData, "vData");
			jceDisplayer.Display(this.iUri, "iUri");
		}

		private string _sAppId = "";

		private string _sRoomId = "";

		private int _iUri;
	}
}
