/*
 * Holds a six-field Jce message at tags 0 to 5: an int, three strings, a nested VideoInfo struct
 * and a string-to-string map. WriteTo and ReadFrom must give each property the same tag, because
 * values are matched by tag rather than by position. Display lists the fields in that same tag
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	
	public sealed class GetVideoViewLimitInfoRsp : Wup.Jce.JceStruct
	{
		#region JceStructV3
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iLimitType, 0);
			_os.Write(sLimitMessage, 1, true);
			_os.Write(sLimitTitle, 2, true);
			_os.Write(sPayUrl, 3, true);
			_os.Write(tVideoInfo, 4);
			_os.Write(mpExtend, 5);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iLimitType = _is.Read(iLimitType, 0, false);
			sLimitMessage = _is.Read(sLimitMessage, 1, false);
			sLimitTitle = _is.Read(sLimitTitle, 2, false);
			sPayUrl = _is.Read(sPayUrl, 3, false);
			tVideoInfo = (ZENTERIX.VideoInfo)_is.Read(tVideoInfo, 4, false);
			// Read returns object for the map, so the result has to be cast back to
			// Dictionary<string, string>.
			mpExtend = (Dictionary<System.String, System.String>)_is.Read(mpExtend, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iLimitType, "iLimitType");
			_ds.Display(sLimitMessage, "sLimitMessage");
			_ds.Display(sLimitTitle, "sLimitTitle");
			_ds.Display(sPayUrl, "sPayUrl");
			_ds.Display(tVideoInfo, "tVideoInfo");
			_ds.Display(mpExtend, "mpExtend");
		}
		#endregion

		#region Properties
		private int _iLimitType = 0;
		public int iLimitType
		{
			get { return _iLimitType; }
			set { _iLimitType = value; }
		}

		private string _sLimitMessage = "";
		public string sLimitMessage
		{
			get { return _sLimitMessage; }
			set { _sLimitMessage = value; }
		}

		private string _sLimitTitle = "";
		public string sLimitTitle
		{
			get { return _sLimitTitle; }
			set { _sLimitTitle = value; }
		}

		private string _sPayUrl = "";
		public string sPayUrl
		{
			get { return _sPayUrl; }
			set { _sPayUrl = value; }
		}
		/// <summary>
		/// tVideoInfo and mpExtend have no initializer and start null, while the three string
		/// fields start as empty strings.
		/// </summary>
		public VideoInfo tVideoInfo
		{
			get;
			set;
		}
		public Dictionary<string, string> mpExtend
		{
			get;
			set;
		}
		#endregion
	}
}
