/*
 * Game entry as a JCE struct: a name string, three integers and an image URL at tags 0 to 4. The
 * same order is kept in WriteTo, ReadFrom and Display.
 */
using System;
using System.Text;
using Wup.Jce;


namespace ZENTERIX
{
	public sealed class SSGameInfo : JceStruct
	{
		public String sGameName
		{
			get { return _sGameName; }
			set { _sGameName = value; }
		}
		private String _sGameName = "";


		private int _iGameId = 0;
		public int iGameId
		{
			get { return _iGameId; }
			set { _iGameId = value; }
		}


		private int _iLiveCount = 0;
		public int iLiveCount
		{
			get { return _iLiveCount; }
			set { _iLiveCount = value; }
		}


		private int _iAudiences = 0;
		public int iAudiences
		{
			get { return _iAudiences; }
			set { _iAudiences = value; }
		}


		public String sImgUrl
		{
			get { return _sImgUrl; }
			set { _sImgUrl = value; }
		}
		private String _sImgUrl = "";


		public override void WriteTo(JceOutputStream _os)
		{
			// Strings go through the overload taking a false flag; the ints use the plain tag
			// overload.
			_os.Write(sGameName, 0, false);
			_os.Write(iGameId, 1);
			_os.Write(iLiveCount, 2);
			_os.Write(iAudiences, 3);
			_os.Write(sImgUrl, 4, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Absent tags fall back to the current values, zero or an empty string on a new
			// instance.
			sGameName = _is.Read(sGameName, 0, false);
			iGameId = _is.Read(iGameId, 1, false);
			iLiveCount = _is.Read(iLiveCount, 2, false);
			iAudiences = _is.Read(iAudiences, 3, false);
			sImgUrl = _is.Read(sImgUrl, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sGameName, "sGameName");
			_ds.Display(iGameId, "iGameId");
			_ds.Display(iLiveCount, "iLiveCount");
			_ds.Display(iAudiences, "iAudiences");
			_ds.Display(sImgUrl, "sImgUrl");
		}
	}
}
