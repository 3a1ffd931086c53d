/*
 * Jce record for a presenter's identity: lUid, lTid, lSid, lRoomId and lYYIM, a video flag, source
 * type, game id and a living flag, at tags 0 through 8 in declaration order. All reads are
 * optional. The longs default to 0 and both flags default to true.
 */
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
	public sealed class PresenterIDInfo : Wup.Jce.JceStruct
	{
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
		/// Defaults to true, as bIsLiving does, so a new instance reports video and live state
		/// unless the caller clears them.
		/// </summary>
		private bool _bHasVideo = true;
		public bool bHasVideo{
			get{
				return _bHasVideo;
			}
			set{
				_bHasVideo = value;
			}
		}

		/// <summary>
		/// source type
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
		/// 默认已经在直播
		/// </summary>
		private bool _bIsLiving = true;
		public bool bIsLiving{
			get{
				return _bIsLiving;
			}
			set{
				_bIsLiving = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// These fields share names with ChangeTemplate but sit at different tags. For example,
			// lUid is tag 0 here and tag 3 there, so bytes written by one record cannot be read as
			// the other.
			_os.Write(this.lUid, 0);
			_os.Write(this.lTid, 1);
			_os.Write(this.lSid, 2);
			_os.Write(this.lRoomId, 3);
			_os.Write(this.lYYIM, 4);
			_os.Write(this.bHasVideo, 5);
			_os.Write(this.lSourceType, 6);
			_os.Write(this.lGameId, 7);
			_os.Write(this.bIsLiving, 8);

		}

		/// <summary>
		/// Each read must use the same tag as WriteTo for that field. Changing a tag on only one
		/// side puts the value into the wrong property or leaves the default in place.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.lTid = _is.Read(this.lTid, 1, false);
			this.lSid = _is.Read(this.lSid, 2, false);
			this.lRoomId = _is.Read(this.lRoomId, 3, false);
			this.lYYIM = _is.Read(this.lYYIM, 4, false);
			this.bHasVideo = _is.Read(this.bHasVideo, 5, false);
			this.lSourceType = _is.Read(this.lSourceType, 6, false);
			this.lGameId = _is.Read(this.lGameId, 7, false);
			this.bIsLiving = _is.Read(this.bIsLiving, 8, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.lTid, "lTid");
			_ds.Display(this.lSid, "lSid");
			_ds.Display(this.lRoomId, "lRoomId");
			_ds.Display(this.lYYIM, "lYYIM");
			_ds.Display(this.bHasVideo, "bHasVideo");
			_ds.Display(this.lSourceType, "lSourceType");
			_ds.Display(this.lGameId, "lGameId");
			_ds.Display(this.bIsLiving, "bIsLiving");
		}
	}
}
