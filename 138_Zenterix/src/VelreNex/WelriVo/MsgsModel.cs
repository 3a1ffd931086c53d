/*
 * Declares a request and a response struct for a ranking lookup over the JCE tagged format. The
 * request carries four long ids and an int, and the response holds a list of per-entry display
 * records. Each struct writes its properties in ascending tag order and reads them back under the
 * same tags, with every read marked not required.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// Internal, unlike the other structs here, so only this assembly can build it. The empty
    /// constructor leaves all five numbers at zero.
    /// </summary>
    internal class GetDIYActivityRankIdInfoReq : JceStruct
    {
        
        public GetDIYActivityRankIdInfoReq()
        {
        }

        public long lPid { get; set; }

        public long lTid { get; set; }

        public long lSid { get; set; }

        public long lRoomId { get; set; }

        public int iGameId { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = (long)_is.Read(this.lPid, 0, false);
            this.lTid = (long)_is.Read(this.lTid, 1, false);
            this.lSid = (long)_is.Read(this.lSid, 2, false);
            this.lRoomId = (long)_is.Read(this.lRoomId, 3, false);
            this.iGameId = (int)_is.Read(this.iGameId, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.lRoomId, 3);
            _os.Write(this.iGameId, 4);
        }
    }; // end class GetDIYActivityRankIdInfoReq

    public class DiyActivityRankData : JceStruct
    {

        public DiyActivityRankData()
        {
        }

        /// <summary>
        /// Has an i prefix but is typed long and read with a long cast, so tag 0 must stay long on
        /// both sides.
        /// </summary>
        public long iRankId { get; set; }

        public string sEnterIcon { get; set; } = "";

        public string sEnterName { get; set; } = "";

        public int iWeight { get; set; }

        public int iBtnClickJump { get; set; }

        public string sJumpBrowserUrl { get; set; } = "";


        public override void ReadFrom(JceInputStream _is)
        {
            this.iRankId = (long)_is.Read(this.iRankId, 0, false);
            this.sEnterIcon = (string)_is.Read(this.sEnterIcon, 1, false);
            this.sEnterName = (string)_is.Read(this.sEnterName, 2, false);
            this.iWeight = (int)_is.Read(this.iWeight, 3, false);
            this.iBtnClickJump = (int)_is.Read(this.iBtnClickJump, 4, false);
            this.sJumpBrowserUrl = (string)_is.Read(this.sJumpBrowserUrl, 5, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRankId, 0);
            _os.Write(this.sEnterIcon, 1);
            _os.Write(this.sEnterName, 2);
            _os.Write(this.iWeight, 3);
            _os.Write(this.iBtnClickJump, 4);
            _os.Write(this.sJumpBrowserUrl, 5);
        }
    }; // end class DiyActivityRankData

    public class DiyActivityRankInfoRsp : JceStruct
    {

        public DiyActivityRankInfoRsp()
        {
        }

        /// <summary>
        /// Null until a caller fills it or ReadFrom runs. The stream reads the whole list as tag 0.
        /// </summary>
        public List<DiyActivityRankData> vActivityRankList { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.vActivityRankList = (List<DiyActivityRankData>)_is.Read(this.vActivityRankList, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vActivityRankList, 0);
        }
    }; // end class DiyActivityRankInfoRsp

}
