/*
 * Holds a game live-info record, a URL string and an integer sync time, written under Jce tags 0,
 * 1 and 2; ReadFrom reads the same tags back and Display prints each field by name.
 */
using System.Text;

namespace ZENTERIX
{
	public sealed class GameLiveHlsInfo : Wup.Jce.JceStruct
	{
		public ZENTERIX.GameLiveInfo tGameInfo { get; set; }

		public string sHlsUrl
		{
			get
			{
				return _sHlsUrl;
			}
			set
			{
				_sHlsUrl = value;
			}
		}
		public int iVideoSyncTime
		{
			get
			{
				return _iVideoSyncTime;
			}
			set
			{
				_iVideoSyncTime = value;
			}
		}


		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tGameInfo, 0);
			_os.Write(sHlsUrl, 1, false);
			_os.Write(iVideoSyncTime, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Tags here must match WriteTo; each read passes false, marking the field optional.
			tGameInfo = _is.Read<ZENTERIX.GameLiveInfo>(tGameInfo, 0, false);
			sHlsUrl = _is.Read(sHlsUrl, 1, false);
			iVideoSyncTime = _is.Read(iVideoSyncTime, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display<ZENTERIX.GameLiveInfo>(tGameInfo, "tGameInfo");
			_ds.Display(sHlsUrl, "sHlsUrl");
			_ds.Display(iVideoSyncTime, "iVideoSyncTime");
		}

		/// <summary>
		/// Starts empty, so the URL is non-null until set.
		/// </summary>
		private string _sHlsUrl = "";
		private int _iVideoSyncTime = 0;
	}
}
