/*
 * Holds on-TV setting info: title, award item, a price list, pid, logo, award mode, item packages,
 * two participation integers, a suggested-barrage map and game release info. WriteTo and ReadFrom
 * carry them under tags 0 to 10. Display lists them by name, and the collections and structs are
 * passed whole to the stream and to the displayer.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
	public sealed class OnTVSettingInfo : JceStruct
	{
		private long _lPid;
		private int _iAwardMode;
		private int _iPartic;
		private int _iPartic2;
		private string _sTitle = "";
		public string sTitle
		{
			get { return _sTitle; }
			set { _sTitle = value; }
		}
		public OnTVAwardItem tAward { get; set; }
		/// <summary>
		/// The list and dictionary properties have no initializer, so they stay null until they are
		/// assigned or read from a stream.
		/// </summary>
		public List<TVPrice> vTVPrice { get; set; }
		public long lPid
		{
			get { return _lPid; }
			set { _lPid = value; }
		}
		private string _sLogo = "";
		public string sLogo
		{
			get { return _sLogo; }
			set { _sLogo = value; }
		}
		public int iAwardMode
		{
			get { return _iAwardMode; }
			set { _iAwardMode = value; }
		}
		public List<OnTVItemPackage> vPack { get; set; }
		public int iPartic
		{
			get { return _iPartic; }
			set { _iPartic = value; }
		}
		public int iPartic2
		{
			get { return _iPartic2; }
			set { _iPartic2 = value; }
		}
		/// <summary>
		/// Maps a string key to a long, written and read as a single field under tag 9.
		/// </summary>
		public Dictionary<string, long> mSuggestBarrage { get; set; }
		public GameReleaseInfo tGameRelease { get; set; }
		/// <summary>
		/// Writes the fields in tag order, from sTitle at 0 to tGameRelease at 10; the lists at
		/// tags 2 and 6 and the map at tag 9 are each passed to the stream as one value.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sTitle, 0, true);
			_os.Write(tAward, 1);
			_os.Write(vTVPrice, 2);
			_os.Write(lPid, 3);
			_os.Write(sLogo, 4, true);
			_os.Write(iAwardMode, 5);
			_os.Write(vPack, 6);
			_os.Write(iPartic, 7);
			_os.Write(iPartic2, 8);
			_os.Write(mSuggestBarrage, 9);
			_os.Write(tGameRelease, 10);
		}
		/// <summary>
		/// Each read is optional and seeded with the current value, so absent tags leave the fields
		/// as they were.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			sTitle = _is.Read(sTitle, 0, false);
			tAward = (OnTVAwardItem) _is.Read(tAward, 1, false);
			vTVPrice = (List<TVPrice>)_is.Read(vTVPrice, 2, false);
			lPid = _is.Read(lPid, 3, false);
			sLogo = _is.Read(sLogo, 4, false);
			iAwardMode = _is.Read(iAwardMode, 5, false);
			vPack = (List<OnTVItemPackage>)_is.Read(vPack, 6, false);
			iPartic = _is.Read(iPartic, 7, false);
			iPartic2 = _is.Read(iPartic2, 8, false);
			// Like the lists at tags 2 and 6, the dictionary comes back from Read as an object and
			// is cast to its generic type.
			mSuggestBarrage = (Dictionary<string, long>)_is.Read(mSuggestBarrage, 9, false);
			tGameRelease = (GameReleaseInfo) _is.Read(tGameRelease, 10, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(sTitle, "sTitle");
			_ds.Display(tAward, "tAward");
			_ds.Display(vTVPrice, "vTVPrice");
			_ds.Display(lPid, "lPid");
			_ds.Display(sLogo, "sLogo");
			_ds.Display(iAwardMode, "iAwardMode");
			_ds.Display(vPack, "vPack");
			_ds.Display(iPartic, "iPartic");
			_ds.Display(iPartic2, "iPartic2");
			_ds.Display(mSuggestBarrage, "mSuggestBarrage");
			_ds.Display(tGameRelease, "tGameRelease");
		}
	}
}
