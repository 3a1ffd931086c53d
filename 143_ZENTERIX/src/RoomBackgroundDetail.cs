/*
 * Room background record as a JCE struct: a title and four image URL strings, each defaulting to
 * an empty string. They are written, read and displayed at tags 0 to 4 in the same order.
 */
using System;
using System.Text;
using Wup.Jce;


namespace ZENTERIX
{
	public sealed class RoomBackgroundDetail : JceStruct
	{
		public String sTitle
		{
			get { return _sTitle; }
			set { _sTitle = value; }
		}
		private String _sTitle = "";


		public String sPcImgUrl
		{
			get { return _sPcImgUrl; }
			set { _sPcImgUrl = value; }
		}
		private String _sPcImgUrl = "";


		public String sMobileImgUrl
		{
			get { return _sMobileImgUrl; }
			set { _sMobileImgUrl = value; }
		}
		private String _sMobileImgUrl = "";


		public String sWebImgUrl
		{
			get { return _sWebImgUrl; }
			set { _sWebImgUrl = value; }
		}
		private String _sWebImgUrl = "";


		public String sAssistantImgUrl
		{
			get { return _sAssistantImgUrl; }
			set { _sAssistantImgUrl = value; }
		}
		private String _sAssistantImgUrl = "";


		public override void WriteTo(JceOutputStream _os)
		{
			// Tag numbers fix the wire layout; changing one breaks reading of data written with
			// the old number.
			_os.Write(sTitle, 0, false);
			_os.Write(sPcImgUrl, 1, false);
			_os.Write(sMobileImgUrl, 2, false);
			_os.Write(sWebImgUrl, 3, false);
			_os.Write(sAssistantImgUrl, 4, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Reads pass the current value as the fallback, so a stream lacking a tag keeps that
			// field as it was, empty on a fresh object.
			sTitle = _is.Read(sTitle, 0, false);
			sPcImgUrl = _is.Read(sPcImgUrl, 1, false);
			sMobileImgUrl = _is.Read(sMobileImgUrl, 2, false);
			sWebImgUrl = _is.Read(sWebImgUrl, 3, false);
			sAssistantImgUrl = _is.Read(sAssistantImgUrl, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sTitle, "sTitle");
			_ds.Display(sPcImgUrl, "sPcImgUrl");
			_ds.Display(sMobileImgUrl, "sMobileImgUrl");
			_ds.Display(sWebImgUrl, "sWebImgUrl");
			_ds.Display(sAssistantImgUrl, "sAssistantImgUrl");
		}
	}
}
