/*
 * Start arguments carried as a JCE struct: a URL and three integers at tags 0 to 3, with Display
 * printing each under its name.
 */
using System;
using System.Text;
using Wup.Jce;


namespace QuaviLix
{
	public sealed class StartArgs : JceStruct
	{
		public String sUrl
		{
			get { return _sUrl; }
			set { _sUrl = value; }
		}
		private String _sUrl = "";


		private int _iType = 0;
		public int iType
		{
			get { return _iType; }
			set { _iType = value; }
		}


		private int _iVolume = 0;
		public int iVolume
		{
			get { return _iVolume; }
			set { _iVolume = value; }
		}


		private int _iHyAudioClientType = 0;
		public int iHyAudioClientType
		{
			get { return _iHyAudioClientType; }
			set { _iHyAudioClientType = value; }
		}


		public override void WriteTo(JceOutputStream _os)
		{
			// The string is written with tag 0 and the ints with tags 1 to 3; ReadFrom uses the
			// same tags and order.
			_os.Write(sUrl, 0, false);
			_os.Write(iType, 1);
			_os.Write(iVolume, 2);
			_os.Write(iHyAudioClientType, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each current value is the default for its tag, so a missing tag leaves the property
			// unchanged.
			sUrl = _is.Read(sUrl, 0, false);
			iType = _is.Read(iType, 1, false);
			iVolume = _is.Read(iVolume, 2, false);
			iHyAudioClientType = _is.Read(iHyAudioClientType, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sUrl, "sUrl");
			_ds.Display(iType, "iType");
			_ds.Display(iVolume, "iVolume");
			_ds.Display(iHyAudioClientType, "iHyAudioClientType");
		}
	}
}
