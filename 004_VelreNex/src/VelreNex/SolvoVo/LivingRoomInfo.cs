/*
 * Defines Jce message structs used when entering rooms, lists, watch sessions and matches. Each
 * ReadFrom reads its tags in ascending order as optional and passes in the current value, so an
 * absent tag keeps the property's default. Each WriteTo emits the same tags in the same order.
 * Maps and lists come back from the stream as object and are cast to their declared generic types.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterAnchor : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // bEnter and iCode sit under tags 0 and 1; a peer must use this exact pairing for the
            // values to land in the right properties.
            bEnter = _is.Read(bEnter, 0, false);
            iCode = _is.Read(iCode, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(iCode, 1);
        }

        public bool bEnter { get; set; }

        public int iCode { get; set; }
    }

    public class EnterAudience : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }

        public int iCode { get; set; }
    }

    public class EnterLives : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            iGameId = _is.Read(iGameId, 0, false);
            sGameName = _is.Read(sGameName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGameId, 0);
            _os.Write(sGameName, 1, true);
        }

        public int iGameId { get; set; }

        /// <summary>
        /// sGameName has no initializer, so it stays null rather than empty when tag 1 is absent.
        /// </summary>
        public string sGameName { get; set; }
    }

    public class EnterClass : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            sClassName = _is.Read(sClassName, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sClassName, 0, true);
        }

        /// <summary>
        /// sClassName starts as an empty string, so reading a stream without tag 0 gives "" and not
        /// null.
        /// </summary>
        public string sClassName { get; set; } = "";
    }

    public class EnterWatch : JceStruct
    {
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
            // The map read returns object and is cast to Dictionary<string, string>.
            // mpExtraContext has no initializer, so the value passed in here is null unless it was
            // set earlier.
            mpExtraContext = (Dictionary<string, string>)_is.Read(mpExtraContext, 8, false);
            BusinessName = _is.Read(BusinessName, 9, false);
            sRecommendTraceId = _is.Read(sRecommendTraceId, 10, false);
            iInteractiveTabType = _is.Read(iInteractiveTabType, 11, false);
            // mpServerContext follows the same cast pattern at tag 12, the highest tag in this
            // struct.
            mpServerContext = (Dictionary<string, string>)_is.Read(mpServerContext, 12, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(lPid, 1);
            _os.Write(iSourceType, 2);
            _os.Write(sPassword, 3, true);
            _os.Write(openMini, 4);
            _os.Write(sNick, 5, true);
            _os.Write(sContext, 6, true);
            _os.Write(sStrollSessionId, 7, true);
            _os.Write(mpExtraContext, 8);
            _os.Write(BusinessName, 9, true);
            _os.Write(sRecommendTraceId, 10, true);
            _os.Write(iInteractiveTabType, 11);
            // WriteTo emits all thirteen tags, 0 to 12, in the order ReadFrom reads them. A new
            // field would take tag 13 on both sides.
            _os.Write(mpServerContext, 12);
        }

        public bool bEnter { get; set; }

        public long lPid { get; set; }

        public bool openMini { get; set; }

        public Dictionary<string, string> mpExtraContext { get; set; }

        public int iInteractiveTabType { get; set; }

        public Dictionary<string, string> mpServerContext { get; set; }

        /// <summary>
        /// iSourceType defaults to -1, so a stream missing tag 2 yields -1 rather than 0.
        /// </summary>
        public int iSourceType { get; set; } = -1;

        /// <summary>
        /// The strings from here down start empty, so absent tags give "" instead of null.
        /// </summary>
        public string sPassword { get; set; } = "";

        public string sNick { get; set; } = "";

        public string sContext { get; set; } = "";

        public string sStrollSessionId { get; set; } = "";

        public string BusinessName { get; set; } = "";

        public string sRecommendTraceId { get; set; } = "";
    }

    public class EnterWatchEx : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
            // vData travels as a Jce list of bytes and is cast back to List<byte>. lPid follows at
            // tag 2, whereas EnterWatch puts lPid at tag 1.
            vData = (List<byte>)_is.Read(vData, 1, false);
            lPid = _is.Read(lPid, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(vData, 1);
            _os.Write(lPid, 2);
        }

        public bool bEnter { get; set; }

        /// <summary>
        /// vData has no initializer and stays null until set or read.
        /// </summary>
        public List<byte> vData { get; set; }

        public long lPid { get; set; }
    }

    public class EnterMatch : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            iLastGameId = _is.Read(iLastGameId, 0, false);
            GameName = _is.Read(GameName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLastGameId, 0);
            _os.Write(GameName, 1, true);
        }

        public int iLastGameId { get; set; }

        /// <summary>
        /// GameName starts with a fixed label, and that label is kept when tag 1 is absent on read.
        /// </summary>
        public string GameName { get; set; } = "赛事直播";
    }
}
