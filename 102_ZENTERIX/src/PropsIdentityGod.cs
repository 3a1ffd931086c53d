/*
 * Carries a props identity type plus four resource strings, and moves them through the Jce tagged
 * binary format. WriteTo writes the five fields under tags 1 to 5, ReadFrom reads the same tags
 * into the properties, and Display prints each field with its name through a JceDisplayer. Each
 * value is found by its tag when read, so the two methods must keep the same field-to-tag mapping.
 */
using System.Text;

namespace ZENTERIX
{
	public sealed class PropsIdentityGod : Wup.Jce.JceStruct
	{
		public PropsIdentityGod()
		{
		}
		private int _iPropsIdType = 0;
		public int iPropsIdType
		{
			get { return _iPropsIdType; }
			set { _iPropsIdType = value; }
		}
		private string _sPropH5Resource = "";
		public string sPropH5Resource
		{
			get { return _sPropH5Resource; }
			set { _sPropH5Resource = value; }
		}
		private string _sPcBannerResource = "";
		public string sPcBannerResource
		{
			get { return _sPcBannerResource; }
			set { _sPcBannerResource = value; }
		}
		private string _sPropBigGiftWeb = "";
		public string sPropBigGiftWeb
		{
			get { return _sPropBigGiftWeb; }
			set { _sPropBigGiftWeb = value; }
		}
		private string _sPropBigGiftPc = "";
		public string sPropBigGiftPc
		{
			get { return _sPropBigGiftPc; }
			set { _sPropBigGiftPc = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// Tags start at 1 here; tag 0 is never written, so iPropsIdType sits under tag 1 and
			// the four strings under tags 2 to 5.
			_os.Write(this.iPropsIdType, 1);
			_os.Write(this.sPropH5Resource, 2, false);
			_os.Write(this.sPcBannerResource, 3, false);
			_os.Write(this.sPropBigGiftWeb, 4, false);
			_os.Write(this.sPropBigGiftPc, 5, false);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// All reads are optional with the current value as fallback, so a fresh object that
			// meets an empty stream keeps 0 and empty strings.
			this.iPropsIdType = _is.Read(this.iPropsIdType, 1, false);
			this.sPropH5Resource = _is.Read(this.sPropH5Resource, 2, false);
			this.sPcBannerResource = _is.Read(this.sPcBannerResource, 3, false);
			this.sPropBigGiftWeb = _is.Read(this.sPropBigGiftWeb, 4, false);
			this.sPropBigGiftPc = _is.Read(this.sPropBigGiftPc, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			// Fields are displayed in the same order as their tags.
			Wup.Jce.JceDisplayer displayer = new Wup.Jce.JceDisplayer(_os, _level);
			displayer.Display(this.iPropsIdType, "iPropsIdType");
			displayer.Display(this.sPropH5Resource, "sPropH5Resource");
			displayer.Display(this.sPcBannerResource, "sPcBannerResource");
			displayer.Display(this.sPropBigGiftWeb, "sPropBigGiftWeb");
			displayer.Display(this.sPropBigGiftPc, "sPropBigGiftPc");
		}
	}}
