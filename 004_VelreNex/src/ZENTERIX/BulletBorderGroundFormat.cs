/*
 * Holds eight styling values for a bordered, coloured item as a Jce struct: ints for enable,
 * thickness, colours and diaphaneity, one decoration URL string and a font colour. WriteTo and
 * ReadFrom map them to tags 0 through 7 in declaration order, and Display lists them by name.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class BulletBorderGroundFormat : JceStruct
	{
		int _iEnableUse = 0;
		int _iBorderThickness = 0;
		/// <summary>
		/// The colour fields default to -1 and the two diaphaneity fields to 100, not 0. A new
		/// object therefore writes -1 under tags 2, 4 and 7 and 100 under tags 3 and 5. If a
		/// message lacks tag 3, ReadFrom keeps 100 rather than 0.
		/// </summary>
		int _iBorderColour = -1;
		int _iBorderDiaphaneity = 100;
		int _iGroundColour = -1;
		int _iGroundColourDiaphaneity = 100;
		string _sAvatarDecorationUrl = "";
		int _iFontColor = -1;
		public int iEnableUse
		{
			get{return _iEnableUse;}
			set{_iEnableUse = value;}
		}
		public int iBorderThickness
		{
			get{return _iBorderThickness;}
			set{_iBorderThickness = value;}
		}
		public int iBorderColour
		{
			get{return _iBorderColour;}
			set{_iBorderColour = value;}
		}
		public int iBorderDiaphaneity
		{
			get{return _iBorderDiaphaneity;}
			set{_iBorderDiaphaneity = value;}
		}
		public int iGroundColour
		{
			get{return _iGroundColour;}
			set{_iGroundColour = value;}
		}
		public int iGroundColourDiaphaneity
		{
			get{return _iGroundColourDiaphaneity;}
			set{_iGroundColourDiaphaneity = value;}
		}
		public string sAvatarDecorationUrl
		{
			get{return _sAvatarDecorationUrl;}
			set{_sAvatarDecorationUrl = value;}
		}
		public int iFontColor
		{
			get{return _iFontColor;}
			set{_iFontColor = value;}
		}
		/// <summary>
		/// Tag order here must stay in step with ReadFrom below; only the string at tag 6 carries
		/// the extra true argument.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(_iEnableUse, 0);
			_os.Write(_iBorderThickness, 1);
			_os.Write(_iBorderColour, 2);
			_os.Write(_iBorderDiaphaneity, 3);
			_os.Write(_iGroundColour, 4);
			_os.Write(_iGroundColourDiaphaneity, 5);
			_os.Write(_sAvatarDecorationUrl, 6, true);
			_os.Write(_iFontColor, 7);
		}
		/// <summary>
		/// Reads each field with its own current value as the fallback, so a missing tag keeps the
		/// -1 or 100 defaults set above.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			_iEnableUse = _is.Read(_iEnableUse, 0, false);
			_iBorderThickness = _is.Read(_iBorderThickness, 1, false);
			_iBorderColour = _is.Read(_iBorderColour, 2, false);
			_iBorderDiaphaneity = _is.Read(_iBorderDiaphaneity, 3, false);
			_iGroundColour = _is.Read(_iGroundColour, 4, false);
			_iGroundColourDiaphaneity = _is.Read(_iGroundColourDiaphaneity, 5, false);
			_sAvatarDecorationUrl = _is.Read(_sAvatarDecorationUrl, 6, false);
			_iFontColor = _is.Read(_iFontColor, 7, false);
		}
		/// <summary>
		/// Prints all eight fields with their property names in tag order.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(_iEnableUse, "iEnableUse");
			_ds.Display(_iBorderThickness, "iBorderThickness");
			_ds.Display(_iBorderColour, "iBorderColour");
			_ds.Display(_iBorderDiaphaneity, "iBorderDiaphaneity");
			_ds.Display(_iGroundColour, "iGroundColour");
			_ds.Display(_iGroundColourDiaphaneity, "iGroundColourDiaphaneity");
			_ds.Display(_sAvatarDecorationUrl, "sAvatarDecorationUrl");
			_ds.Display(_iFontColor, "iFontColor");
		}
	}
}
