/*
 * Describes one audio stream match: a stream name, FLV URI, current line, flags for the stream
 * source and P2P support, P2P URL parts and code strings, two IP lists, a response code string, a
 * string map of extra arguments, a volume and a team name. WriteTo puts these at Jce tags 0 to 13
 * in declaration order, ReadFrom reads the same tags back with each current value as the fallback,
 * and Display prints them all. The two lists and the map are auto-properties with no initializer,
 * so they start null unless the caller assigns them before WriteTo.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class MatchAudioStreamInfo : JceStruct
    {
        public MatchAudioStreamInfo()
        {
        }
        public string sStreamName
        {
            get
            {
                return _sStreamName;
            }
            set
            {
                _sStreamName = value;
            }
        }
        public string sFlvUri
        {
            get
            {
                return _sFlvUri;
            }
            set
            {
                _sFlvUri = value;
            }
        }
        public int iCurLine
        {
            get
            {
                return _iCurLine;
            }
            set
            {
                _iCurLine = value;
            }
        }
        public int iIsUseZenterixStream
        {
            get
            {
                return _iIsUseZenterixStream;
            }
            set
            {
                _iIsUseZenterixStream = value;
            }
        }
        public int iIsP2PSupport
        {
            get
            {
                return _iIsP2PSupport;
            }
            set
            {
                _iIsP2PSupport = value;
            }
        }
        public string sP2PUrl
        {
            get
            {
                return _sP2PUrl;
            }
            set
            {
                _sP2PUrl = value;
            }
        }
        public string sP2PUrlSuffix
        {
            get
            {
                return _sP2PUrlSuffix;
            }
            set
            {
                _sP2PUrlSuffix = value;
            }
        }
        public string sP2PAntiCode
        {
            get
            {
                return _sP2PAntiCode;
            }
            set
            {
                _sP2PAntiCode = value;
            }
        }
        /// <summary>
        /// Auto-property with no backing field or initializer, so it is null until assigned.
        /// </summary>
        public List<string> vFlvIPList { get; set; }

        public List<string> vP2pIPList { get; set; }

        public string sRspFlvAntiCode
        {
            get
            {
                return _sRspFlvAntiCode;
            }
            set
            {
                _sRspFlvAntiCode = value;
            }
        }
        /// <summary>
        /// Auto-property with no initializer, so it is null until assigned.
        /// </summary>
        public Dictionary<string, string> mpExtArgs { get; set; }

        public int iVolume
        {
            get
            {
                return _iVolume;
            }
            set
            {
                _iVolume = value;
            }
        }
        public string sSteamTeamName
        {
            get
            {
                return _sSteamTeamName;
            }
            set
            {
                _sSteamTeamName = value;
            }
        }
        /// <summary>
        /// Tag mapping is sStreamName 0, sFlvUri 1, iCurLine 2, iIsUseZenterixStream 3,
        /// iIsP2PSupport 4, sP2PUrl 5, sP2PUrlSuffix 6, sP2PAntiCode 7, vFlvIPList 8, vP2pIPList 9,
        /// sRspFlvAntiCode 10, mpExtArgs 11, iVolume 12, sSteamTeamName 13; ReadFrom must use the
        /// same numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sStreamName, 0, true);
            _os.Write(sFlvUri, 1, true);
            _os.Write(iCurLine, 2);
            _os.Write(iIsUseZenterixStream, 3);
            _os.Write(iIsP2PSupport, 4);
            _os.Write(sP2PUrl, 5, true);
            _os.Write(sP2PUrlSuffix, 6, true);
            _os.Write(sP2PAntiCode, 7, true);
            // The cast to object chooses the Write overload that takes object, and both IP lists
            // go through it.
            _os.Write((object)vFlvIPList, 8);
            _os.Write((object)vP2pIPList, 9);
            _os.Write(sRspFlvAntiCode, 10, true);
            // The cast to IDictionary chooses the dictionary overload of Write for the string map.
            _os.Write((IDictionary)mpExtArgs, 11);
            _os.Write(iVolume, 12);
            _os.Write(sSteamTeamName, 13, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sStreamName = _is.Read(sStreamName, 0, false);
            sFlvUri = _is.Read(sFlvUri, 1, false);
            iCurLine = _is.Read(iCurLine, 2, false);
            iIsUseZenterixStream = _is.Read(iIsUseZenterixStream, 3, false);
            iIsP2PSupport = _is.Read(iIsP2PSupport, 4, false);
            sP2PUrl = _is.Read(sP2PUrl, 5, false);
            sP2PUrlSuffix = _is.Read(sP2PUrlSuffix, 6, false);
            sP2PAntiCode = _is.Read(sP2PAntiCode, 7, false);
            // The generic Read returns an object-typed result, hence the cast back to
            // List<string>; the current list, null on a new instance, is the fallback.
            vFlvIPList = (List<string>)_is.Read<List<string>>(vFlvIPList, 8, false);
            vP2pIPList = (List<string>)_is.Read<List<string>>(vP2pIPList, 9, false);
            sRspFlvAntiCode = _is.Read(sRspFlvAntiCode, 10, false);
            // Same pattern for the map at tag 11: generic Read, then a cast to Dictionary<string,
            // string>.
            mpExtArgs = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpExtArgs, 11, false);
            // iVolume stays at its current value, 0 on a new instance, if tag 12 is absent.
            iVolume = _is.Read(iVolume, 12, false);
            sSteamTeamName = _is.Read(sSteamTeamName, 13, false);
        }

        /// <summary>
        /// Fields print in tag order, including the two lists and the map.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sStreamName, "sStreamName");
            _ds.Display(sFlvUri, "sFlvUri");
            _ds.Display(iCurLine, "iCurLine");
            _ds.Display(iIsUseZenterixStream, "iIsUseZenterixStream");
            _ds.Display(iIsP2PSupport, "iIsP2PSupport");
            _ds.Display(sP2PUrl, "sP2PUrl");
            _ds.Display(sP2PUrlSuffix, "sP2PUrlSuffix");
            _ds.Display(sP2PAntiCode, "sP2PAntiCode");
            _ds.Display(vFlvIPList, "vFlvIPList");
            _ds.Display(vP2pIPList, "vP2pIPList");
            _ds.Display(sRspFlvAntiCode, "sRspFlvAntiCode");
            _ds.Display(mpExtArgs, "mpExtArgs");
            _ds.Display(iVolume, "iVolume");
            _ds.Display(sSteamTeamName, "sSteamTeamName");
        }

        /// <summary>
        /// Only the scalar fields have backing fields here, and every string starts as "", so a new
        /// instance writes empty strings rather than null.
        /// </summary>
        private string _sStreamName = "";
        private string _sFlvUri = "";
        private int _iCurLine;
        private int _iIsUseZenterixStream;
        private int _iIsP2PSupport;
        private string _sP2PUrl = "";
        private string _sP2PUrlSuffix = "";
        private string _sP2PAntiCode = "";
        private string _sRspFlvAntiCode = "";
        private int _iVolume;
        private string _sSteamTeamName = "";
    }
}
