using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class EnterToLiveChat : JceStruct
    {
        public bool bEnter { get; set; }
        public bool bAnchor { get; set; }
        public long lPid { get; set; }
        public int iGameId { get; set; }
        public int iSourceType { get; set; }
        public int iLiving { get; set; }
        public string sAvatarUri { get; set; }
        public long lLiveId { get; set; }
        public string sPNick { get; set; }
        public int iRoomId { get; set; }
        public string sStrollSessionid { get; set; }
        public string sGameName { get; set; }
        public string sLiveDesc { get; set; }
        public int iInteractiveTabType { get; set; }
        /// <summary>
        /// mpServerContext has no initializer and is null until a stream supplies tag 14.
        /// </summary>
        public Dictionary<string, string> mpServerContext { get; set; }
        public int PcLiveRoomTemplate { get; set; }

        /// <summary>
        /// Tags 0 to 15 are contiguous and must match WriteTo one for one. A new field should take
        /// tag 16 or higher so that existing readers skip it.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
           {
               this.bEnter = _is.Read(this.bEnter, 0, false);
               this.bAnchor = _is.Read(this.bAnchor, 1, false);
               this.lPid = _is.Read(this.lPid, 2, false);
               this.iGameId = _is.Read(this.iGameId, 3, false);
               this.iSourceType = _is.Read(this.iSourceType, 4, false);
               this.iLiving = _is.Read(this.iLiving, 5, false);
               this.sAvatarUri = _is.Read(this.sAvatarUri, 6, false);
               this.lLiveId = _is.Read(this.lLiveId, 7, false);
               this.sPNick = _is.Read(this.sPNick, 8, false);
               this.iRoomId = _is.Read(this.iRoomId, 9, false);
               this.sStrollSessionid = _is.Read(this.sStrollSessionid, 10, false);
               this.sGameName = _is.Read(this.sGameName, 11, false);
               this.sLiveDesc = _is.Read(this.sLiveDesc, 12, false);
               this.iInteractiveTabType = _is.Read(this.iInteractiveTabType, 13, false);
               this.mpServerContext = (Dictionary<string, string>)_is.Read(this.mpServerContext, 14, false);
               this.PcLiveRoomTemplate = _is.Read(this.PcLiveRoomTemplate, 15, false);
           }

           public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bEnter, 0);
            _os.Write(this.bAnchor, 1);
            _os.Write(this.lPid, 2);
            _os.Write(this.iGameId, 3);
            _os.Write(this.iSourceType, 4);
            _os.Write(this.iLiving, 5);
            _os.Write(this.sAvatarUri, 6, true);
            _os.Write(this.lLiveId, 7);
            _os.Write(this.sPNick, 8, true);
            _os.Write(this.iRoomId, 9);
            _os.Write(this.sStrollSessionid, 10, true);
            _os.Write(this.sGameName, 11, true);
            _os.Write(this.sLiveDesc, 12, true);
            _os.Write(this.iInteractiveTabType, 13);
            _os.Write(this.mpServerContext, 14);
            _os.Write(this.PcLiveRoomTemplate, 15);
        }
    }
}
