/*
 * Describes a guide window for the public message area, built from ARGB-styled parts: a border
 * color, a background, avatar picture strings, a user name, a title, message texts and a button,
 * plus a UA filter string and an lPid value. WriteTo, ReadFrom and Display walk the same nine
 * members under Jce tags 0 to 8.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class PublicMessageAreaGuideWindow : JceStruct
	{
		public PublicMessageAreaGuideWindow()
		{
		}

		public string sUAFilter
		{
			get
			{
				return this._sUAFilter;
			}
			set
			{
				this._sUAFilter = value;
			}
		}

		/// <summary>
		/// The styled parts and both lists are auto-properties with no initializer, so they are
		/// null until assigned; only sUAFilter and lPid have backing fields with starting values.
		/// </summary>
		public ARGBColor tBorderColor { get; set; }

		public ARGBBackGround tBackground { get; set; }

		public List<string> vAvatarPic { get; set; }

		public ARGBText tUserName { get; set; }

		public ARGBText tTitle { get; set; }

		public List<ARGBText> vMsg { get; set; }

		public ARGBButton tButton { get; set; }

		public long lPid
		{
			get
			{
				return this._lPid;
			}
			set
			{
				this._lPid = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sUAFilter, 0, true);
			_os.Write(this.tBorderColor, 1);
			_os.Write(this.tBackground, 2);
			_os.Write(this.vAvatarPic, 3);
			_os.Write(this.tUserName, 4);
			_os.Write(this.tTitle, 5);
			_os.Write(this.vMsg, 6);
			_os.Write(this.tButton, 7);
			_os.Write(this.lPid, 8);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sUAFilter = _is.Read(this.sUAFilter, 0, false);
			this.tBorderColor = (ARGBColor)_is.Read(this.tBorderColor, 1, false);
			this.tBackground = (ARGBBackGround)_is.Read(this.tBackground, 2, false);
			this.vAvatarPic = _is.Read<List<string>>(this.vAvatarPic, 3, false);
			this.tUserName = (ARGBText)_is.Read(this.tUserName, 4, false);
			this.tTitle = (ARGBText)_is.Read(this.tTitle, 5, false);
			// vMsg is a list of ARGBText read through the generic overload, while tUserName and
			// tTitle are single ARGBText structures cast from the stream's result.
			this.vMsg = _is.Read<List<ARGBText>>(this.vMsg, 6, false);
			this.tButton = (ARGBButton)_is.Read(this.tButton, 7, false);
			this.lPid = _is.Read(this.lPid, 8, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sUAFilter, "sUAFilter");
			jceDisplayer.Display(this.tBorderColor, "tBorderColor");
			jceDisplayer.Display(this.tBackground, "tBackground");
			jceDisplayer.Display(this.vAvatarPic, "vAvatarPic");
			jceDisplayer.Display(this.tUserName, "tUserName");
			jceDisplayer.Display(this.tTitle, "tTitle");
			jceDisplayer.Display(this.vMsg, "vMsg");
			jceDisplayer.Display(this.tButton, "tButton");
			jceDisplayer.Display(this.lPid, "lPid");
		}

		private string _sUAFilter = "";

		private long _lPid;
	}
}
