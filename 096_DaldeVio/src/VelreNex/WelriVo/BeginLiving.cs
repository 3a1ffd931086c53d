using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// Tags 0 to 24 are read and written in the same order and must stay in step with the other
    /// side; a new field needs tag 25 or later.
    /// </summary>
    public class BeginLiving : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
            iLiving = _is.Read(iLiving, 1, false);
            lPid = _is.Read(lPid, 2, false);
            sPNick = _is.Read(sPNick, 3, false);
            sAvatarUri = _is.Read(sAvatarUri, 4, false);
            iRoomId = _is.Read(iRoomId, 5, false);
            lAttendeeCount = _is.Read(lAttendeeCount, 6, false);
            sLiveDesc = _is.Read(sLiveDesc, 7, false);
            iSourceType = _is.Read(iSourceType, 8, false);
            iGameId = _is.Read(iGameId, 9, false);
            // The byte array has no default and stays null on a fresh instance when tag 10 is
            // absent.
            bytes = _is.Read(bytes, 10, false);
            sGameName = _is.Read(sGameName, 11, false);
            lLiveId = _is.Read(lLiveId, 12, false);
            iLastLiveTime = _is.Read(iLastLiveTime, 13, false);
            sPassword = _is.Read(sPassword, 14, false);
            bHasHistoryVideo = _is.Read(bHasHistoryVideo, 15, false);
            openMini = _is.Read(openMini, 16, false);
            iFromType = _is.Read(iFromType, 17, false);
            audioRoomAppid = _is.Read(audioRoomAppid, 18, false);
            audioRoomRoomId = _is.Read(audioRoomRoomId, 19, false);
            sContext = _is.Read(sContext, 20, false);
            sStrollSessionId = _is.Read(sStrollSessionId, 21, false);
            iRecentLiveSourceType = _is.Read(iRecentLiveSourceType, 22, false);
            iDelayFetchMiniProgramMillionSeconds = _is.Read(iDelayFetchMiniProgramMillionSeconds, 23, false);
            PcLiveRoomTemplate = _is.Read(PcLiveRoomTemplate, 24, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(iLiving, 1);
            _os.Write(lPid, 2);
            _os.Write(sPNick, 3, true);
            _os.Write(sAvatarUri, 4, true);
            _os.Write(iRoomId, 5);
            _os.Write(lAttendeeCount, 6);
            _os.Write(sLiveDesc, 7, true);
            _os.Write(iSourceType, 8);
            _os.Write(iGameId, 9);
            _os.Write(bytes, 10);
            _os.Write(sGameName, 11, true);
            _os.Write(lLiveId, 12);
            _os.Write(iLastLiveTime, 13);
            _os.Write(sPassword, 14, true);
            _os.Write(bHasHistoryVideo, 15);
            _os.Write(openMini, 16);
            _os.Write(iFromType, 17);
            _os.Write(audioRoomAppid, 18, true);
            _os.Write(audioRoomRoomId, 19, true);
            _os.Write(sContext, 20, true);
            _os.Write(sStrollSessionId, 21, true);
            _os.Write(iRecentLiveSourceType, 22);
            _os.Write(iDelayFetchMiniProgramMillionSeconds, 23);
            _os.Write(PcLiveRoomTemplate, 24);
        }

        public bool bEnter { get; set; }

        public int iLiving { get; set; }

        public long lPid { get; set; }

        public string sPNick { get; set; }

        public string sAvatarUri { get; set; }

        public int iRoomId { get; set; }

        public long lAttendeeCount { get; set; }

        public string sLiveDesc { get; set; }

        public int iSourceType { get; set; }

        public int iGameId { get; set; }

        public byte[] bytes { get; set; }

        public string sGameName { get; set; }

        public long lLiveId { get; set; }

        public int iLastLiveTime { get; set; }

        public bool bHasHistoryVideo { get; set; }

        public bool openMini { get; set; }

        public int iRecentLiveSourceType { get; set; }

        public int PcLiveRoomTemplate { get; set; }

        public string sPassword { get; set; } = "";

        /// <summary>
        /// 9 is what iFromType holds on a fresh instance when tag 17 is absent.
        /// </summary>
        public int iFromType { get; set; } = 9;

        public string audioRoomAppid { get; set; } = "";

        public string audioRoomRoomId { get; set; } = "";

        public string sContext { get; set; } = "";

        public string sStrollSessionId { get; set; } = "";

        /// <summary>
        /// Starts at 2000 and is kept when tag 23 is absent on a fresh instance.
        /// </summary>
        public int iDelayFetchMiniProgramMillionSeconds { get; set; } = 2000;
    }
}
