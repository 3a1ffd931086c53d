/*
 * Holds an on-TV panel: a state value, award and game info, a DIY flag with its config, a tips
 * flag, tips text, and an app jump URL. WriteTo, ReadFrom and Display go through the fields in the
 * same order under tags 0 to 7.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
	public sealed class OnTVPanel : JceStruct
	{
		private int _iState;
		private int _iIsDiy;
		private int _iOpenTips;
		private string _sTipsDesc = "";
		private string _sAppJumpUrl = "";
		public int iState
		{
			get { return _iState; }
			set { _iState = value; }
		}
		public OnTVAwardInfo tAward { get; set; }
		public OnTVGameInfo tInfo { get; set; }
		public int iIsDiy
		{
			get { return _iIsDiy; }
			set { _iIsDiy = value; }
		}
		public OnTVCfgDiy tDiy { get; set; }
		public int iOpenTips
		{
			get { return _iOpenTips; }
			set { _iOpenTips = value; }
		}
		public string sTipsDesc
		{
			get { return _sTipsDesc; }
			set { _sTipsDesc = value; }
		}
		public string sAppJumpUrl
		{
			get { return _sAppJumpUrl; }
			set { _sAppJumpUrl = value; }
		}
		/// <summary>
		/// Tags run from iState at 0 to sAppJumpUrl at 7; ReadFrom must use the same numbers for
		/// the data to round-trip.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iState, 0);
			_os.Write(tAward, 1);
			_os.Write(tInfo, 2);
			_os.Write(iIsDiy, 3);
			_os.Write(tDiy, 4);
			_os.Write(iOpenTips, 5);
			_os.Write(sTipsDesc, 6, true);
			_os.Write(sAppJumpUrl, 7, true);
		}
		/// <summary>
		/// Every read is optional and is seeded with the current value, so fields absent from the
		/// stream keep their defaults.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iState = _is.Read(iState, 0, false);
			// The three nested structs are cast from the object that Read returns, and each starts
			// null before any read.
			tAward = (OnTVAwardInfo) _is.Read(tAward, 1, false);
			tInfo = (OnTVGameInfo) _is.Read(tInfo, 2, false);
			iIsDiy = _is.Read(iIsDiy, 3, false);
			tDiy = (OnTVCfgDiy) _is.Read(tDiy, 4, false);
			iOpenTips = _is.Read(iOpenTips, 5, false);
			sTipsDesc = _is.Read(sTipsDesc, 6, false);
			sAppJumpUrl = _is.Read(sAppJumpUrl, 7, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(iState, "iState");
			_ds.Display(tAward, "tAward");
			_ds.Display(tInfo, "tInfo");
			_ds.Display(iIsDiy, "iIsDiy");
			_ds.Display(tDiy, "tDiy");
			_ds.Display(iOpenTips, "iOpenTips");
			_ds.Display(sTipsDesc, "sTipsDesc");
			_ds.Display(sAppJumpUrl, "sAppJumpUrl");
		}
	}
}
