/*
 * Jce messages for DIY activity ranks. The request holds four 64-bit ids and a game id. Each rank
 * entry holds an icon, a name, a weight, a click-jump value and a browser URL, and the response
 * wraps a list of these entries. Every class reads and writes its fields under matching tags,
 * numbered from 0 in declaration order.
 */
namespace VelreNex.WelriVo
{
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly, unlike the two
    /// public classes below.
    /// </summary>
    class GetDIYActivityRankIdInfoReq : Wup.Jce.JceStruct
    {
        public System.Int64 lPid { get; set; } = 0;
        public System.Int64 lTid { get; set; } = 0;
        public System.Int64 lSid { get; set; } = 0;
        public System.Int64 lRoomId { get; set; } = 0;
        public Int32 iGameId { get; set; } = 0;

        /// <summary>
        /// Each field is optional on read and keeps 0 when its tag is absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lPid = (System.Int64) _is.Read(this.lPid, 0, false);
            this.lTid = (System.Int64) _is.Read(this.lTid, 1, false);
            this.lSid = (System.Int64) _is.Read(this.lSid, 2, false);
            this.lRoomId = (System.Int64) _is.Read(this.lRoomId, 3, false);
            this.iGameId = (Int32) _is.Read(this.iGameId, 4, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.lRoomId, 3);
            _os.Write(this.iGameId, 4);
        }
    }

    public class DiyActivityRankData : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Holds a 64-bit value despite its i prefix, and ReadFrom casts it back as System.Int64.
        /// </summary>
        public System.Int64 iRankId { get; set; } = 0;
        public string sEnterIcon { get; set; } = "";
        public string sEnterName { get; set; } = "";
        public System.Int32 iWeight { get; set; } = 0;
        public System.Int32 iBtnClickJump { get; set; } = 0;
        public string sJumpBrowserUrl { get; set; } = "";

        /// <summary>
        /// The three strings default to empty, and the numbers default to 0, when their tags are
        /// missing.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iRankId = (System.Int64) _is.Read(this.iRankId, 0, false);
            this.sEnterIcon = (string) _is.Read(this.sEnterIcon, 1, false);
            this.sEnterName = (string) _is.Read(this.sEnterName, 2, false);
            this.iWeight = (System.Int32) _is.Read(this.iWeight, 3, false);
            this.iBtnClickJump = (System.Int32) _is.Read(this.iBtnClickJump, 4, false);
            this.sJumpBrowserUrl = (string) _is.Read(this.sJumpBrowserUrl, 5, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRankId, 0);
            _os.Write(this.sEnterIcon, 1, false);
            _os.Write(this.sEnterName, 2, false);
            _os.Write(this.iWeight, 3);
            _os.Write(this.iBtnClickJump, 4);
            _os.Write(this.sJumpBrowserUrl, 5, false);
        }
    }

    public class DiyActivityRankInfoRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts null until ReadFrom or a caller assigns it.
        /// </summary>
        public List<DiyActivityRankData> vActivityRankList { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vActivityRankList = (List<DiyActivityRankData>) _is.Read(this.vActivityRankList, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vActivityRankList, 0);
        }
    }
}
