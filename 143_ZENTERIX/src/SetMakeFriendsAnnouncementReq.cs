/*
 * Request struct pairing a nested UserId at tag 0 with announcement text at tag 1, written, read
 * and displayed in that order.
 */
using System;
using System.Text;
using Wup.Jce;


namespace ZENTERIX
{
	public sealed class SetMakeFriendsAnnouncementReq : JceStruct
	{
		/// <summary>
		/// tId has no initializer and stays null until set or read.
		/// </summary>
		public UserId tId { get; set; }
		public String sAnnouncement
		{
			get { return _sAnnouncement; }
			set { _sAnnouncement = value; }
		}
		private String _sAnnouncement = "";


		public override void WriteTo(JceOutputStream _os)
		{
			// The cast picks the struct overload so tId is written nested at tag 0.
			_os.Write((JceStruct)tId, 0);
			_os.Write(sAnnouncement, 1, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			sAnnouncement = _is.Read(sAnnouncement, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(sAnnouncement, "sAnnouncement");
		}
	}
}
