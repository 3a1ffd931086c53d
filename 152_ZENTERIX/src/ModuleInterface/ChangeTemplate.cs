/*
 * Jce record for a template change: source type, game id, a set of numeric ids for the live
 * presenter, and a video flag. WriteTo, ReadFrom and Display walk the fields in one order. The
 * tags jump from 1 to 3, leaving 2 unused. Every long defaults to 0, and the video flag defaults
 * to true.
 */
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
	public sealed class ChangeTemplate : Wup.Jce.JceStruct
	{
		/// <summary>
		/// 源类型
		/// </summary>
		private long _lSourceType = 0L;
		public long lSourceType{
			get{
				return _lSourceType;
			}
			set{
				_lSourceType = value;
			}
		}

		/// <summary>
		/// 游戏id
		/// </summary>
		private long _lGameId = 0L;
		public long lGameId{
			get{
				return _lGameId;
			}
			set{
				_lGameId = value;
			}
		}

		/// <summary>
		/// 当前正在直播的主播信息
		/// </summary>
		private long _lUid = 0L;
		public long lUid{
			get{
				return _lUid;
			}
			set{
				_lUid = value;
			}
		}

		private long _lTid = 0L;
		public long lTid{
			get{
				return _lTid;
			}
			set{
				_lTid = value;
			}
		}

		private long _lSid = 0L;
		public long lSid{
			get{
				return _lSid;
			}
			set{
				_lSid = value;
			}
		}

		private long _lRoomId = 0L;
		public long lRoomId{
			get{
				return _lRoomId;
			}
			set{
				_lRoomId = value;
			}
		}

		private long _lYYIM = 0L;
		public long lYYIM{
			get{
				return _lYYIM;
			}
			set{
				_lYYIM = value;
			}
		}

		/// <summary>
		/// 主播是否开启视频功能
		/// </summary>
		private bool _bHasVideo = true;
		/// <summary>
		/// Defaults to true, so an instance built without setting this flag writes true at tag 8.
		/// </summary>
		public bool bHasVideo{
			get{
				return _bHasVideo;
			}
			set{
				_bHasVideo = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// These tag numbers are the wire contract, and ReadFrom below must use the same number
			// for each field. PresenterIDInfo puts the same-named fields at different tags, so
			// bytes from one record cannot be read as the other.
			_os.Write(this.lSourceType, 0);
			_os.Write(this.lGameId, 1);
			_os.Write(this.lUid, 3);
			_os.Write(this.lTid, 4);
			_os.Write(this.lSid, 5);
			_os.Write(this.lRoomId, 6);
			_os.Write(this.lYYIM, 7);
			_os.Write(this.bHasVideo, 8);

		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.lSourceType = _is.Read(this.lSourceType, 0, false);
			this.lGameId = _is.Read(this.lGameId, 1, false);
			this.lUid = _is.Read(this.lUid, 3, false);
			this.lTid = _is.Read(this.lTid, 4, false);
			this.lSid = _is.Read(this.lSid, 5, false);
			this.lRoomId = _is.Read(this.lRoomId, 6, false);
			this.lYYIM = _is.Read(this.lYYIM, 7, false);
			this.bHasVideo = _is.Read(this.bHasVideo, 8, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.lSourceType, "lSourceType");
			_ds.Display(this.lGameId, "lGameId");
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.lTid, "lTid");
			_ds.Display(this.lSid, "lSid");
			_ds.Display(this.lRoomId, "lRoomId");
			_ds.Display(this.lYYIM, "lYYIM");
			_ds.Display(this.bHasVideo, "bHasVideo");
		}
	}
}
