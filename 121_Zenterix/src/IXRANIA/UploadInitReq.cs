/*
 * Describes a file about to be uploaded, serialized as JCE tags 0 through 12. It holds a
 * VideoReqHeader, two video ids, the file name, size and digest string, a file uid, client and
 * channel details, and placeholder, live and article ids. WriteTo and ReadFrom must use the same
 * tag per field, and Display lists the fields in tag order. The backing fields below are grouped
 * by type, not by tag, so only these three methods set the tag order.
 */
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	public sealed class UploadInitReq : JceStruct
	{
		public VideoReqHeader reqHeader
		{
			get;
			set;
		}

		/// <summary>
		/// Serialized under tag 1, apart from vid at tag 9; both are longs that default to 0.
		/// </summary>
		public long platformVid
		{
			get
			{
				return this._platformVid;
			}
			set
			{
				this._platformVid = value;
			}
		}

		public string fName
		{
			get
			{
				return this._fName;
			}
			set
			{
				this._fName = value;
			}
		}

		/// <summary>
		/// A long, so sizes beyond the int range fit without overflow.
		/// </summary>
		public long fSize
		{
			get
			{
				return this._fSize;
			}
			set
			{
				this._fSize = value;
			}
		}

		/// <summary>
		/// Written as a plain string under tag 4; nothing here checks its format or length.
		/// </summary>
		public string fmd5
		{
			get
			{
				return this._fmd5;
			}
			set
			{
				this._fmd5 = value;
			}
		}

		public string fuid
		{
			get
			{
				return this._fuid;
			}
			set
			{
				this._fuid = value;
			}
		}

		public int client
		{
			get
			{
				return this._client;
			}
			set
			{
				this._client = value;
			}
		}

		public string channel
		{
			get
			{
				return this._channel;
			}
			set
			{
				this._channel = value;
			}
		}

		public string clientIp
		{
			get
			{
				return this._clientIp;
			}
			set
			{
				this._clientIp = value;
			}
		}

		public long vid
		{
			get
			{
				return this._vid;
			}
			set
			{
				this._vid = value;
			}
		}

		public string placeholder
		{
			get
			{
				return this._placeholder;
			}
			set
			{
				this._placeholder = value;
			}
		}

		public string liveId
		{
			get
			{
				return this._liveId;
			}
			set
			{
				this._liveId = value;
			}
		}

		public string articleId
		{
			get
			{
				return this._articleId;
			}
			set
			{
				this._articleId = value;
			}
		}

		/// <summary>
		/// Tags run from 0 to 12 with no gaps. A new field would take tag 13 in both this method
		/// and ReadFrom.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.reqHeader, 0);
			_os.Write(this.platformVid, 1);
			_os.Write(this.fName, 2, true);
			_os.Write(this.fSize, 3);
			_os.Write(this.fmd5, 4, true);
			_os.Write(this.fuid, 5, true);
			_os.Write(this.client, 6);
			_os.Write(this.channel, 7, true);
			_os.Write(this.clientIp, 8, true);
			_os.Write(this.vid, 9);
			_os.Write(this.placeholder, 10, true);
			_os.Write(this.liveId, 11, true);
			_os.Write(this.articleId, 12, true);
		}

		/// <summary>
		/// Missing tags leave each field unchanged, so a reused instance can keep values from an
		/// earlier message.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.reqHeader = _is.Read<VideoReqHeader>(this.reqHeader, 0, false);
			this.platformVid = _is.Read(this.platformVid, 1, false);
			this.fName = _is.Read(this.fName, 2, false);
			this.fSize = _is.Read(this.fSize, 3, false);
			this.fmd5 = _is.Read(this.fmd5, 4, false);
			this.fuid = _is.Read(this.fuid, 5, false);
			this.client = _is.Read(this.client, 6, false);
			this.channel = _is.Read(this.channel, 7, false);
			this.clientIp = _is.Read(this.clientIp, 8, false);
			this.vid = _is.Read(this.vid, 9, false);
			this.placeholder = _is.Read(this.placeholder, 10, false);
			this.liveId = _is.Read(this.liveId, 11, false);
			this.articleId = _is.Read(this.articleId, 12, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<VideoReqHeader>(this.reqHeader, "reqHeader");
			jceDisplayer.Display(this.platformVid, "platformVid");
			jceDisplayer.Display(this.fName, "fName");
			jceDisplayer.Display(this.fSize, "fSize");
			jceDisplayer.Display(this.fmd5, "fmd5");
			jceDisplayer.Display(this.fuid, "fuid");
			jceDisplayer.Display(this.client, "client");
			jceDisplayer.Display(this.channel, "channel");
			jceDisplayer.Display(this.clientIp, "clientIp");
			jceDisplayer.Display(this.vid, "vid");
			jceDisplayer.Display(this.placeholder, "placeholder");
			jceDisplayer.Display(this.liveId, "liveId");
			jceDisplayer.Display(this.articleId, "articleId");
		}

		/// <summary>
		/// The declaration order of the backing fields has no effect on the wire format, which only
		/// the tags in WriteTo and ReadFrom decide.
		/// </summary>
		private long _platformVid;

		private long _fSize;

		private int _client;

		private long _vid;

		private string _fName = "";

		private string _fmd5 = "";

		private string _fuid = "";

		private string _channel = "";

		private string _clientIp = "";

		private string _placeholder = "";

		private string _liveId = "";

		private string _articleId = "";
	}
}
