/*
 * Packs fourteen fields under tags 0 through 13: an enter flag, a 64-bit id, a source type, a
 * password, a mini-window flag, a nick, two context strings, two string maps, a business name, a
 * trace id, a tab type and an auto-refresh flag. ReadFrom and WriteTo walk the tags in the same
 * ascending order. A new field should take tag 14 so that existing tags keep their meaning for
 * peers.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterWatch : JceStruct
    {
        public bool bEnter { get; set; }
        public long lPid { get; set; }
        /// <summary>
        /// iSourceType and iInteractiveTabType both default to -1, and ReadFrom keeps that value
        /// when their tags are absent.
        /// </summary>
        public int iSourceType { get; set; } = -1;
        public string sPassword { get; set; } = "";
        public bool openMini { get; set; }
        public string sNick { get; set; } = "";
        public string sContext { get; set; } = "";
        public string sStrollSessionId { get; set; } = "";
        /// <summary>
        /// Both maps, mpExtraContext here and mpServerContext at tag 12, have no initializer and
        /// are null on a new instance, unlike the empty-string fields.
        /// </summary>
        public Dictionary<string, string> mpExtraContext { get; set; }
        public string BusinessName { get; set; } = "";
        public string sRecommendTraceId { get; set; } = "";
        public int iInteractiveTabType { get; set; } = -1;
        public Dictionary<string, string> mpServerContext { get; set; }
        public bool bIsAutoRefresh { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iSourceType = _is.Read(iSourceType, 2, false);
            sPassword = _is.Read(sPassword, 3, false);
            openMini = _is.Read(openMini, 4, false);
            sNick = _is.Read(sNick, 5, false);
            sContext = _is.Read(sContext, 6, false);
            sStrollSessionId = _is.Read(sStrollSessionId, 7, false);
            mpExtraContext = _is.Read(mpExtraContext, 8, false);
            BusinessName = _is.Read(BusinessName, 9, false);
            sRecommendTraceId = _is.Read(sRecommendTraceId, 10, false);
            iInteractiveTabType = _is.Read(iInteractiveTabType, 11, false);
            mpServerContext = _is.Read(mpServerContext, 12, false);
            bIsAutoRefresh = _is.Read(bIsAutoRefresh, 13, false);

        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(lPid, 1);
            _os.Write(iSourceType, 2);
            _os.Write(sPassword, 3);
            _os.Write(openMini, 4);
            _os.Write(sNick, 5);
            _os.Write(sContext, 6);
            _os.Write(sStrollSessionId, 7);
            _os.Write(mpExtraContext, 8);
            _os.Write(BusinessName, 9);
            _os.Write(sRecommendTraceId, 10);
            _os.Write(iInteractiveTabType, 11);
            _os.Write(mpServerContext, 12);
            _os.Write(bIsAutoRefresh, 13);
        }
    }
}
