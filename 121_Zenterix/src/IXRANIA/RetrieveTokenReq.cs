/*
 * Request struct whose only content is a VideoReqHeader under tag 0. ReadFrom and WriteTo must
 * keep that tag in step, and the header is null until assigned or read.
 */
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	public sealed class RetrieveTokenReq : JceStruct
	{
		public VideoReqHeader reqHeader
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.reqHeader, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.reqHeader = _is.Read<VideoReqHeader>(this.reqHeader, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display<VideoReqHeader>(this.reqHeader, "reqHeader");
		}
	}
}
