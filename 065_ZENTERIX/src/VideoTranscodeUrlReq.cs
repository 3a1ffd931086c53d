using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using VideoReqHeader = IXRANIA.VideoReqHeader;

namespace ZENTERIX
{
	/// <summary>
	/// The request VodPlayerVM sends for getVideoTranscodeUrlList, answered by VideoTranscodeUrlRsp.
	/// Its tags are not in the code: they follow the order the caller sets the fields in.
	/// </summary>
	public sealed class VideoTranscodeUrlReq : JceStruct
	{
		public VideoReqHeader reqHeader { get; set; }

		public List<long> vids { get; set; }

		public string order { get; set; } = "";

		public string format { get; set; } = "";

		public int original { get; set; }

		public bool replayMp4 { get; set; }

		public int cdnDispatchFlag { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.reqHeader, 0);
			_os.Write((object)this.vids, 1);
			_os.Write(this.order, 2);
			_os.Write(this.format, 3);
			_os.Write(this.original, 4);
			_os.Write(this.replayMp4, 5);
			_os.Write(this.cdnDispatchFlag, 6);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.reqHeader = (VideoReqHeader)_is.Read<VideoReqHeader>(this.reqHeader, 0, false);
			this.vids = (List<long>)_is.Read<List<long>>(this.vids, 1, false);
			this.order = _is.Read(this.order, 2, false);
			this.format = _is.Read(this.format, 3, false);
			this.original = _is.Read(this.original, 4, false);
			this.replayMp4 = _is.Read(this.replayMp4, 5, false);
			this.cdnDispatchFlag = _is.Read(this.cdnDispatchFlag, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<VideoReqHeader>(this.reqHeader, "reqHeader");
			jceDisplayer.Display<long>(this.vids, "vids");
			jceDisplayer.Display(this.order, "order");
			jceDisplayer.Display(this.format, "format");
			jceDisplayer.Display(this.original, "original");
			jceDisplayer.Display(this.replayMp4, "replayMp4");
			jceDisplayer.Display(this.cdnDispatchFlag, "cdnDispatchFlag");
		}
	}
}
