/*
 * Describes a video's uploader for the Jce encoding: a 64-bit id, nickname, avatar and homepage
 * strings, an online flag, a last live time and a room id under tags 0 to 6. WriteTo, ReadFrom and
 * Display all handle the same tags in the same order. VideoData nests one of these at its tag 19.
 */
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	public sealed class VideoUserInfo : JceStruct
	{
		public long uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}

		public string userNick
		{
			get
			{
				return this._userNick;
			}
			set
			{
				this._userNick = value;
			}
		}

		public string avatar
		{
			get
			{
				return this._avatar;
			}
			set
			{
				this._avatar = value;
			}
		}

		public string homepage
		{
			get
			{
				return this._homepage;
			}
			set
			{
				this._homepage = value;
			}
		}

		/// <summary>
		/// Tag 4. The only bool field, and the one field whose default is not zero or empty.
		/// </summary>
		public bool isOnline
		{
			get
			{
				return this._isOnline;
			}
			set
			{
				this._isOnline = value;
			}
		}

		public long lastLiveTime
		{
			get
			{
				return this._lastLiveTime;
			}
			set
			{
				this._lastLiveTime = value;
			}
		}

		public long roomId
		{
			get
			{
				return this._roomId;
			}
			set
			{
				this._roomId = value;
			}
		}

		/// <summary>
		/// Writes tags 0 to 6 in ascending order; the strings pass an extra true argument that the
		/// numeric and bool writes do not.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
            _os.Write(this.uid, 0);
            _os.Write(this.userNick, 1, true);
            _os.Write(this.avatar, 2, true);
            _os.Write(this.homepage, 3, true);
            _os.Write(this.isOnline, 4);
            _os.Write(this.lastLiveTime, 5);
            _os.Write(this.roomId, 6);
		}

		/// <summary>
		/// Each field is optional. A missing tag leaves the current value, so on a fresh instance
		/// without tag 4, isOnline reads back as true.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.uid = _is.Read(this.uid, 0, false);
			this.userNick = _is.Read(this.userNick, 1, false);
			this.avatar = _is.Read(this.avatar, 2, false);
			this.homepage = _is.Read(this.homepage, 3, false);
			this.isOnline = _is.Read(this.isOnline, 4, false);
			this.lastLiveTime = _is.Read(this.lastLiveTime, 5, false);
			this.roomId = _is.Read(this.roomId, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.uid, "uid");
            jceDisplayer.Display(this.userNick, "userNick");
            jceDisplayer.Display(this.avatar, "avatar");
            jceDisplayer.Display(this.homepage, "homepage");
            jceDisplayer.Display(this.isOnline, "isOnline");
            jceDisplayer.Display(this.lastLiveTime, "lastLiveTime");
            jceDisplayer.Display(this.roomId, "roomId");
        }

		private string _userNick = "";

		private string _avatar = "";

		private string _homepage = "";

		private long _uid;

		/// <summary>
		/// Starts as true, so an instance that is never assigned or read reports online.
		/// </summary>
		private bool _isOnline = true;

		private long _lastLiveTime;

		private long _roomId;
	}
}
