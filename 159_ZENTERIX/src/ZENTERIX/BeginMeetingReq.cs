/*
 * Packs a meeting-start request into a Jce struct with two nested structs, a UserId on tag 0 and a
 * MeetingStat on tag 1. Both are auto-properties without initializers, so they are null until set,
 * and ReadFrom uses those values as its fallbacks.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class BeginMeetingReq : JceStruct
	{
		public UserId tId
		{
			get;
			set;
		}
		public MeetingStat tStat
		{
			get;
			set;
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.tStat, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.tStat = (MeetingStat)_is.Read<MeetingStat>(this.tStat, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.tStat, "tStat");
		}
	}
}
