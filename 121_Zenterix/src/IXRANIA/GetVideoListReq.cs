/*
 * Paged video-list request made of a header plus type, status, page, pageSize, version and order,
 * under Jce tags 0 through 6. WriteTo, ReadFrom and Display walk those tags in the same order.
 * Numbers default to 0 and strings to empty, and those defaults are what WriteTo sends for any
 * field left unset.
 */
using System.Text;
using Wup.Jce;
using QuaneRex;
namespace IXRANIA
{
	/// <summary>
	/// GetVideoListReq
	/// </summary>
	public sealed class GetVideoListReq : JceStruct
	{
		public GetVideoListReq()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.reqHeader, 0);
			_os.Write(this.type, 1);
			_os.Write(this.status, 2);
			_os.Write(this.page, 3);
			_os.Write(this.pageSize, 4);
			// The two string writes pass true as a third argument, as string writes do throughout
			// these structs. The integer writes use the two-argument form.
			_os.Write(this.version, 5, true);
			_os.Write(this.order, 6, true);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			// Each read passes in the field's current value and false as isRequire, so a missing
			// tag leaves the field as it was.
			this.reqHeader = (VideoReqHeader)_is.Read(this.reqHeader, 0, false);
			this.type = _is.Read(this.type, 1, false);
			this.status = _is.Read(this.status, 2, false);
			this.page = _is.Read(this.page, 3, false);
			this.pageSize = _is.Read(this.pageSize, 4, false);
			this.version = _is.Read(this.version, 5, false);
			this.order = _is.Read(this.order, 6, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<VideoReqHeader>(this.reqHeader, "reqHeader");
			_ds.Display(this.type, "type");
			_ds.Display(this.status, "status");
			_ds.Display(this.page, "page");
			_ds.Display(this.pageSize, "pageSize");
			_ds.Display(this.version, "version");
			_ds.Display(this.order, "order");
		}
		/// <summary>
		/// reqHeader has no initializer, so unlike the other six fields it starts null.
		/// </summary>
		public VideoReqHeader reqHeader
		{
			get;
			set;
		}
		public int type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}
		public int status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}
		public int page
		{
			get
			{
				return _page;
			}
			set
			{
				_page = value;
			}
		}
		public int pageSize
		{
			get
			{
				return _pageSize;
			}
			set
			{
				_pageSize = value;
			}
		}
		public string version
		{
			get
			{
				return _version;
			}
			set
			{
				_version = value;
			}
		}
		public string order
		{
			get
			{
				return _order;
			}
			set
			{
				_order = value;
			}
		}
		/// <summary>
		/// An untouched request therefore sends page 0 and pageSize 0, with version and order as
		/// empty strings.
		/// </summary>
		private int _type = 0;
		private int _status = 0;
		private int _page = 0;
		private int _pageSize = 0;
		private string _version = "";
		private string _order = "";
	}
}
