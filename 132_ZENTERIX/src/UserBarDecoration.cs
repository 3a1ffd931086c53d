/*
 * Carries a title, a list of decoration entries and a link as a Jce struct, written and read under
 * tags 0, 1 and 2 and printed in that order by Display. UserBarRsp nests it under its own tag 5.
 */
#pragma warning disable 1591

namespace ZENTERIX
{
	[System.Serializable()]
	public sealed class UserBarDecoration : Wup.Jce.JceStruct
	{
		private string _sTitle = "";
		private string _sUrl = "";

		public UserBarDecoration()
		{
		}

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

		/// <summary>
		/// Has no initializer, so the list is null until assigned or filled by ReadFrom.
		/// </summary>
		public System.Collections.Generic.List<ZENTERIX.DecorationInfo> vDecorationSuffix
		{
			get; set;
		}

		public string sUrl
		{
			get
			{
				return _sUrl;
			}
			set
			{
				_sUrl = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.sTitle, 0, false);
			// Cast to object so the general Write overload handles the list.
			_os.Write((object)this.vDecorationSuffix, 1);
			_os.Write(this.sUrl, 2, false);
		}
		
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sTitle = _is.Read(this.sTitle, 0, false);
			this.vDecorationSuffix = _is.Read<System.Collections.Generic.List<ZENTERIX.DecorationInfo>>(this.vDecorationSuffix, 1, false);
			this.sUrl = _is.Read(this.sUrl, 2, false);
		}
		
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.sTitle, "sTitle");
			_ds.Display<ZENTERIX.DecorationInfo>(this.vDecorationSuffix, "vDecorationSuffix");
			_ds.Display(this.sUrl, "sUrl");
		}
	}

}

#pragma warning restore 1591
