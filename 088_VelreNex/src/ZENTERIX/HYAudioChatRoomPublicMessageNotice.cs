/*
 * Push message for the public chat screen of an audio chat room, holding the sender's numeric uid,
 * name, message content and icon under tags 0 to 3. WriteTo encodes them, ReadFrom decodes the
 * same tags into the properties, and Display prints them for debugging. Every field lives in a
 * backing field with a default of 0 or "", so a fresh instance has no null members.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// 公屏消息推送
	/// </summary>
	public sealed class HYAudioChatRoomPublicMessageNotice : JceStruct
	{
		public long lSenderUid
		{
			get
			{
				return this._lSenderUid;
			}
			set
			{
				this._lSenderUid = value;
			}
		}

		public string sSenderName
		{
			get
			{
				return this._sSenderName;
			}
			set
			{
				this._sSenderName = value;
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

		public string sSenderIcon
		{
			get
			{
				return this._sSenderIcon;
			}
			set
			{
				this._sSenderIcon = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Tag numbers here and in ReadFrom must stay paired one for one, or a decoded value
			// lands in the wrong property.
			_os.Write(this.lSenderUid, 0);
			_os.Write(this.sSenderName, 1, false);
			_os.Write(this.sContent, 2, false);
			_os.Write(this.sSenderIcon, 3, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.lSenderUid = _is.Read(this.lSenderUid, 0, false);
			this.sSenderName = _is.Read(this.sSenderName, 1, false);
			this.sContent = _is.Read(this.sContent, 2, false);
			this.sSenderIcon = _is.Read(this.sSenderIcon, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lSenderUid, "lSenderUid");
			jceDisplayer.Display(this.sSenderName, "sSenderName");
			jceDisplayer.Display(this.sContent, "sContent");
			jceDisplayer.Display(this.sSenderIcon, "sSenderIcon");
		}

		private long _lSenderUid;

		private string _sSenderName = "";

		private string _sContent = "";

		private string _sSenderIcon = "";
	}
}
