/*
 * Jce struct holding sTitle, an int iRoomId, a long lPid, sContent and a string-to-string map at
 * tags 0 to 4; ACCompliantCreateOrderRsp nests it at its tag 2.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCompliantToast : JceStruct 
	{

		public string sTitle
		{
			get
			{
				return _sTitle;
			}

			set
			{
				_sTitle = value;
			}
		}

		private string _sTitle = "";

		private int _iRoomId = (int)(0);

		public int iRoomId
		{
			get
			{
				return _iRoomId;
			}

			set
			{
				_iRoomId = value;
			}
		}

		private long _lPid = (long)(0);

		public long lPid
		{
			get
			{
				return _lPid;
			}

			set
			{
				_lPid = value;
			}
		}

		public string sContent
		{
			get
			{
				return _sContent;
			}

			set
			{
				_sContent = value;
			}
		}

		private string _sContent = "";

		/// <summary>
		/// Keys and values are both strings; the map starts null and stays at its current value
		/// after ReadFrom if tag 4 is absent.
		/// </summary>
		public Dictionary<string, string> mpPlaceHolder2IconUrl { get; set; } = null;
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sTitle, 0, true);
			// Each numeric Read returns the type of the value it is given, so iRoomId comes back
			// as int and lPid as long; keep the property types and the tags in step on both sides.
			_os.Write(iRoomId, 1);
			_os.Write(lPid, 2);
			_os.Write(sContent, 3, true);
			_os.Write(mpPlaceHolder2IconUrl, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sTitle = _is.Read(sTitle, 0, false);
			iRoomId = _is.Read(iRoomId, 1, false);
			lPid = _is.Read(lPid, 2, false);
			sContent = _is.Read(sContent, 3, false);
			mpPlaceHolder2IconUrl = (Dictionary<string, string>)_is.Read(mpPlaceHolder2IconUrl, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (sTitle, "sTitle");
			_ds.Display (iRoomId, "iRoomId");
			_ds.Display (lPid, "lPid");
			_ds.Display (sContent, "sContent");
			_ds.Display (mpPlaceHolder2IconUrl, "mpPlaceHolder2IconUrl");
		}

	}
}
