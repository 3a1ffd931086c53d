/*
 * Defines Jce structs for short play data and for opening an applet game together with its launch
 * report. Each struct reads and writes its fields at fixed tags, and every read is optional.
 * OpenWXAppletGame nests a WXAppletStartReprotInfo at tag 10 and carries an owner window handle as
 * an integer at tag 9.
 */
using System;
using Wup.Jce;
using System.Collections.Generic;

namespace VelreNex.WeChatGame
{
    public class ShortPlayInfo : JceStruct 
    {
        public int iAppId { get; set; }
        /// <summary>
        /// A list of byte arrays that is null until it is read or assigned. WriteTo casts it to
        /// object so it goes through the general overload.
        /// </summary>
        public List<byte[]> vData { get; set; }
        public string Title { get; set; } = "";
        public string GameName { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            iAppId = ins.Read(iAppId, 0, false);
            vData = (List<byte[]>)(object)ins.Read(vData, 1, false);
            Title = ins.Read(Title, 2, false);
            GameName = ins.Read(GameName, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(iAppId, 0);
            ous.Write((object)vData, 1);
            ous.Write(Title, 2, true);
            ous.Write(GameName, 3, true);
        }
    }

	public class OpenWXAppletGame : JceStruct
	{
		public string sJumpUrl { get; set; } = "";
		public string sAdvConfig { get; set; } = "";
		public string sAmsEventConfig { get; set; } = "";
		public string sAdvId { get; set; } = "";
		public string sExtraInfo { get; set; } = "";
		/// <summary>
		/// Declared before iAdFrom but serialized at tag 7; the tag numbers, not the declaration
		/// order, fix the layout.
		/// </summary>
		public string adenvReqUniqId { get; set; } = "";
		public int iAdFrom {get; set; }
		public int ShowType {get; set; }
		public nint ownerWindow {get; set; } = nint.Zero;
		/// <summary>
		/// Maps string keys to byte arrays at tag 8 and is null until it is read or assigned.
		/// </summary>
		public Dictionary<string, byte[]> extra {get; set; }
		public WXAppletStartReprotInfo report {get; set; }
		public override void ReadFrom(JceInputStream _is)
		{
			this.sJumpUrl = _is.Read(sJumpUrl, 0, false);
			this.sAdvConfig = _is.Read(sAdvConfig, 1, false);
			this.sAmsEventConfig = _is.Read(sAmsEventConfig, 2, false);
			this.sAdvId = _is.Read(sAdvId, 3, false);
			this.sExtraInfo = _is.Read(sExtraInfo, 4, false);
			this.iAdFrom = _is.Read(iAdFrom, 5, false);
			this.ShowType = _is.Read(ShowType, 6, false);
			this.adenvReqUniqId = _is.Read(adenvReqUniqId, 7, false);
			this.extra = (Dictionary<string, byte[]>)(object)_is.Read(extra, 8, false);
			// The handle is read as an Int32 at tag 9, starting from zero, and then widened into
			// nint. WriteTo sends it as a 64-bit value from ToInt64.
			Int32 ts32 = 0 ; this.ownerWindow = new nint(_is.Read(ts32,9,false));
			// The nested report is read using the current report as its starting value, then cast
			// back through object.
			this.report = (WXAppletStartReprotInfo)(object)_is.Read(report, 10, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sJumpUrl, 0, true);
			_os.Write(this.sAdvConfig, 1, true);
			_os.Write(this.sAmsEventConfig, 2, true);
			_os.Write(this.sAdvId, 3, true);
			_os.Write(this.sExtraInfo, 4, true);
			_os.Write(this.iAdFrom, 5);
			_os.Write(this.ShowType, 6);
			_os.Write(this.adenvReqUniqId, 7, true);
			_os.Write(this.extra, 8);
			_os.Write(this.ownerWindow.ToInt64(),9);
			_os.Write(this.report, 10);
		}
	}

	public class WXAppletStartReprotInfo : JceStruct
	{
		public string sWXAppId { get; set; } = "";
		public string sGameName { get; set; } = "";
		public string sIcon { get; set; } = "";
		public bool bAppletGame { get; set; }
		/// <summary>
		/// Defaults to "normal", and WriteTo sends that value at tag 4 unless the caller changes
		/// it.
		/// </summary>
		public string sLaunchFrom { get; set; } = "normal";
		public override void ReadFrom(JceInputStream _is)
		{
			this.sWXAppId = _is.Read(sWXAppId, 0, false);
			this.sGameName = _is.Read(sGameName, 1, false);
			this.sIcon = _is.Read(sIcon, 2, false);
			this.bAppletGame = _is.Read(bAppletGame, 3, false);
			this.sLaunchFrom = _is.Read(sLaunchFrom, 4, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sWXAppId, 0, true);
			_os.Write(this.sGameName, 1, true);
			_os.Write(this.sIcon, 2, true);
			_os.Write(this.bAppletGame, 3);
			_os.Write(this.sLaunchFrom, 4, true);
		}
	}
}
