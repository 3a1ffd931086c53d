/*
 * Carries a type, a resource URL and an alienation type as a Jce struct, writing and reading them
 * under tags 0 to 2 and printing them by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class PCSideBarConf : JceStruct
	{
		private string _sResourceUrl = "";

		private int _iType;

		private int _iAlienationType;

		public int iType
		{
			get
			{
				return _iType;
			}
			set
			{
				_iType = value;
			}
		}

		public string sResourceUrl
		{
			get
			{
				return _sResourceUrl;
			}
			set
			{
				_sResourceUrl = value;
			}
		}

		public int iAlienationType
		{
			get
			{
				return _iAlienationType;
			}
			set
			{
				_iAlienationType = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iType, 0);
			// Only tag 1 is written with require set; its field starts as an empty string rather
			// than null.
			_os.Write(sResourceUrl, 1, require: true);
			_os.Write(iAlienationType, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each read passes in the current value with isRequire false, and its tags must match
			// WriteTo.
			iType = _is.Read(iType, 0, isRequire: false);
			sResourceUrl = _is.Read(sResourceUrl, 1, isRequire: false);
			iAlienationType = _is.Read(iAlienationType, 2, isRequire: false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(iType, "iType");
			jceDisplayer.Display(sResourceUrl, "sResourceUrl");
			jceDisplayer.Display(iAlienationType, "iAlienationType");
		}
	}
}
