/*
 * Serializes five Jce fields: a long at tag 0, an int at tag 1, a string at tag 2, a long at tag 3
 * and a string at tag 4. WriteTo and ReadFrom walk these tags in the same ascending order, and
 * Display appends each field by name.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class LiveInfoChangedNotice : Wup.Jce.JceStruct
	{
		#region JceStructV3
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(lPresenterUid, 0);
			_os.Write(iGameId, 1);
			_os.Write(sGameName, 2, true);
			_os.Write(lLiveId, 3);
			_os.Write(sLiveDesc, 4, true);
		}
		/// <summary>
		/// Each read has the required flag off, so fields absent from the incoming data stay at
		/// their initial 0 or "" on a new instance.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			lPresenterUid = _is.Read(lPresenterUid, 0, false);
			iGameId = _is.Read(iGameId, 1, false);
			sGameName = _is.Read(sGameName, 2, false);
			lLiveId = _is.Read(lLiveId, 3, false);
			sLiveDesc = _is.Read(sLiveDesc, 4, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lPresenterUid, "lPresenterUid");
			_ds.Display(iGameId, "iGameId");
			_ds.Display(sGameName, "sGameName");
			_ds.Display(lLiveId, "lLiveId");
			_ds.Display(sLiveDesc, "sLiveDesc");
		}
		#endregion

		#region Properties
		private long _lPresenterUid = 0;
		public long lPresenterUid
		{
			get { return _lPresenterUid; }
			set { _lPresenterUid = value; }
		}

		private int _iGameId = 0;
		public int iGameId
		{
			get { return _iGameId; }
			set { _iGameId = value; }
		}

		private string _sGameName = "";
		public string sGameName
		{
			get { return _sGameName; }
			set { _sGameName = value; }
		}

		private long _lLiveId = 0;
		public long lLiveId
		{
			get { return _lLiveId; }
			set { _lLiveId = value; }
		}

		private string _sLiveDesc = "";
		public string sLiveDesc
		{
			get { return _sLiveDesc; }
			set { _sLiveDesc = value; }
		}
		#endregion
	}
}
