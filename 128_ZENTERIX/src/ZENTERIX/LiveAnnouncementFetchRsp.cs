/*
 * Wraps a single string at Jce tag 0 that WriteTo serializes, ReadFrom restores and Display
 * appends by name.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class LiveAnnouncementFetchRsp : Wup.Jce.JceStruct
	{
		#region JceStructV3
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(sLiveAnnouncement, 0, true);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			sLiveAnnouncement = _is.Read(sLiveAnnouncement, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sLiveAnnouncement, "sLiveAnnouncement");
		}
		#endregion

		#region Properties
		/// <summary>
		/// Starts as an empty string rather than null, so reading the property before any value
		/// arrives yields "".
		/// </summary>
		private string _sLiveAnnouncement = "";
		public string sLiveAnnouncement
		{
			get { return _sLiveAnnouncement; }
			set { _sLiveAnnouncement = value; }
		}
		#endregion
	}
}
