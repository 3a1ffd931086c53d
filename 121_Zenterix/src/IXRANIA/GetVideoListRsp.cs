/*
 * Response to a paged video-list request: a header, a long total and a list of PcVideoDataWrap
 * entries. They sit under tags 0, 1 and 2, and writing, reading and display all use that order.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using QuaneRex;
namespace IXRANIA
{
	/// <summary>
	/// GetVideoListRsp
	/// </summary>
	public sealed class GetVideoListRsp : JceStruct
	{
		public GetVideoListRsp()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.respHeader, 0);
			_os.Write(this.total, 1);
			// videoList is cast to object so the writer's general collection overload encodes it.
			// It has no initializer and stays null until set or read.
			_os.Write((object)this.videoList, 2);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.respHeader = (VideoRespHeader)_is.Read(this.respHeader, 0, false);
			this.total = _is.Read(this.total, 1, false);
			// The object returned by the list read is cast back to List<PcVideoDataWrap>.
			this.videoList = (List<PcVideoDataWrap>)_is.Read(this.videoList, 2, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<VideoRespHeader>(this.respHeader, "respHeader");
			_ds.Display(this.total, "total");
			_ds.Display<PcVideoDataWrap>(this.videoList, "videoList");
		}
		public VideoRespHeader respHeader
		{
			get;
			set;
		}
		public long total
		{
			get
			{
				return _total;
			}
			set
			{
				_total = value;
			}
		}
		public List<PcVideoDataWrap> videoList
		{
			get;
			set;
		}
		/// <summary>
		/// total is a long and starts at 0L, which ReadFrom keeps when tag 1 is missing.
		/// </summary>
		private long _total = 0L;
	}
}
