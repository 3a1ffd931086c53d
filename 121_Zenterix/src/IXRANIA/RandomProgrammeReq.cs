/*
 * Request struct that pairs a VideoReqHeader at tag 0 with a user id at tag 1. WriteTo, ReadFrom
 * and Display all walk these two fields in that tag order.
 */
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	public sealed class RandomProgrammeReq : JceStruct
	{
		public VideoReqHeader reqHeader
		{
			get;
			set;
		}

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

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.reqHeader, 0);
			_os.Write(this.uid, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// If tag 0 is absent, the header keeps its prior value, which is null on a new
			// instance.
			this.reqHeader = _is.Read<VideoReqHeader>(this.reqHeader, 0, false);
			this.uid = _is.Read(this.uid, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<VideoReqHeader>(this.reqHeader, "reqHeader");
			jceDisplayer.Display(this.uid, "uid");
		}

		private long _uid;
	}
}
