/*
 * Article record as a JCE struct: an int id, title, URL and tag strings, and a long creation time
 * at tags 0 to 4. It is serialized, read and displayed in that order.
 */
using System;
using System.Text;
using Wup.Jce;


namespace ZENTERIX
{
	public sealed class SSArticleInfo : JceStruct
	{
		/// <summary>
		/// Backing fields for id and lCreateTime sit at the top; the string fields are declared
		/// beside their properties.
		/// </summary>
		private int _id = 0;
		private long _lCreateTime = 0;
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}


		public String sTitle
		{
			get { return _sTitle; }
			set { _sTitle = value; }
		}
		private String _sTitle = "";


		public String sUrl
		{
			get { return _sUrl; }
			set { _sUrl = value; }
		}
		private String _sUrl = "";


		public String sTag
		{
			get { return _sTag; }
			set { _sTag = value; }
		}
		private String _sTag = "";


		public long lCreateTime
		{
			get { return _lCreateTime; }
			set { _lCreateTime = value; }
		}


		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(id, 0);
			_os.Write(sTitle, 1, false);
			_os.Write(sUrl, 2, false);
			_os.Write(sTag, 3, false);
			_os.Write(lCreateTime, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			id = _is.Read(id, 0, false);
			sTitle = _is.Read(sTitle, 1, false);
			sUrl = _is.Read(sUrl, 2, false);
			sTag = _is.Read(sTag, 3, false);
			// lCreateTime is read as a long, matching the long written at tag 4.
			lCreateTime = _is.Read(lCreateTime, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(id, "id");
			_ds.Display(sTitle, "sTitle");
			_ds.Display(sUrl, "sUrl");
			_ds.Display(sTag, "sTag");
			_ds.Display(lCreateTime, "lCreateTime");
		}
	}
}
