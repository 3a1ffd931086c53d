/*
 * Message structs for multi-view playback, serialized with Wup.Jce. Each struct's WriteTo and
 * ReadFrom use matching numeric tags, and reads pass the not-required flag so absent tags keep
 * current values. StreamInfo is the shared building block: StartPlay wraps one at tag 0, and
 * SdkProcessStartParam carries a list of them at tag 6. Window handles travel as long values, so
 * any handle must fit in 64 bits. Adding a field means giving it a new tag in both methods of the
 * same struct.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.MultiViewWatch
{
    /// <summary>
    /// Only a window handle, at tag 0.
    /// </summary>
    public sealed class ChangeSize : JceStruct
    {
        public long hWnd { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(hWnd, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            hWnd = _is.Read(hWnd, 0, false);
        }
    };
    /// <summary>
    /// Stream id at tag 0, state at tag 1 and reason at tag 2, all numeric.
    /// </summary>
    public sealed class StreamStateNotify : JceStruct
    {
        public long pid { get; set; }
        public int state { get; set; }
        public int reason { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(pid, 0);
            _os.Write(state, 1);
            _os.Write(reason, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            pid = _is.Read(pid, 0, false);
            state = _is.Read(state, 1, false);
            reason = _is.Read(reason, 2, false);
        }
    };
    /// <summary>
    /// Start-up settings with thirteen fields at tags 0 to 12. Strings default to "" and the stream
    /// list starts empty, so an unset field is written as an empty value rather than null.
    /// </summary>
    public sealed class SdkProcessStartParam : JceStruct
    {
        public string logDir { get; set; } = "";
        public string logNamePrefix { get; set; } = "";
        public string internalSdkDir { get; set; } = "";
        public int appId { get; set; } = 0;
        public long uid { get; set; }
        public string pipeName { get; set; } = "";
        public List<StreamInfo> streamList { get; set; } = new List<StreamInfo>();
        public string ua { get; set; } = "";
        public string appSrc { get; set; } = "";
        public int runEnv { get; set; } = 0;
        public long sid { get; set; }
        public string token { get; set; } = "";
        public int tokenType { get; set; } = 0;
        /// <summary>
        /// The write order follows the tag numbers 0 to 12, and ReadFrom repeats the same sequence;
        /// both lists must change together.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(logDir, 0, false);
            _os.Write(logNamePrefix, 1, false);
            _os.Write(internalSdkDir, 2, false);
            _os.Write(appId, 3);
            _os.Write(uid, 4);
            _os.Write(pipeName, 5, false);
            _os.Write(streamList, 6);
            _os.Write(ua, 7, false);
            _os.Write(appSrc, 8, false);
            _os.Write(runEnv, 9);
            _os.Write(sid, 10);
            _os.Write(token, 11, false);
            _os.Write(tokenType, 12);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            logDir = _is.Read(logDir, 0, false);
            logNamePrefix = _is.Read(logNamePrefix, 1, false);
            internalSdkDir = _is.Read(internalSdkDir, 2, false);
            appId = _is.Read(appId, 3, false);
            uid = _is.Read(uid, 4, false);
            pipeName = _is.Read(pipeName, 5, false);
            // The result of the stream read is cast back to a List of StreamInfo. The nested items
            // use StreamInfo's own WriteTo and ReadFrom.
            streamList = (List<StreamInfo>)_is.Read(streamList, 6, false);
            ua = _is.Read(ua, 7, false);
            appSrc = _is.Read(appSrc, 8, false);
            runEnv = _is.Read(runEnv, 9, false);
            sid = _is.Read(sid, 10, false);
            token = _is.Read(token, 11, false);
            tokenType = _is.Read(tokenType, 12, false);
        }
    };
    /// <summary>
    /// A window handle at tag 0 and a volume at tag 1. No range is checked on the volume here.
    /// </summary>
    public sealed class SetVolume : JceStruct
    {
        public long hWnd { get; set; }
        public int volume { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(hWnd, 0);
            _os.Write(volume, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            hWnd = _is.Read(hWnd, 0, false);
            volume = _is.Read(volume, 1, false);
        }
    };
    /// <summary>
    /// Wraps a single StreamInfo at tag 0.
    /// </summary>
    public sealed class StartPlay : JceStruct
    {
        public StreamInfo streamInfo { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(streamInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            streamInfo = (StreamInfo)_is.Read(streamInfo, 0, false);
        }
    };
    /// <summary>
    /// A window handle at tag 0; it is 0 until it is set or read.
    /// </summary>
    public sealed class StopPlay : JceStruct
    {
        public long hWnd { get; set; } = 0;
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(hWnd, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            hWnd = _is.Read(hWnd, 0, false);
        }
    };
    /// <summary>
    /// Describes one stream. Volume defaults to 100 and bUserSdkRender to true, and those defaults
    /// stay in place when a read finds their tags absent.
    /// </summary>
    public sealed class StreamInfo : JceStruct
    {
        public long lPid { get; set; }
        public int iCodeRate { get; set; }
        public int iLineId { get; set; }
        public int iStreamType { get; set; }
        public string sStreamUrl { get; set; } = "";
        public string sIpList { get; set; } = "";
        public long hwnd { get; set; }
        public bool bUserSdkRender { get; set; } = true;
        public int volume { get; set; } = 100;
        public long uid { get; set; }
        public long sid { get; set; }
        public string token { get; set; } = "";
        public int tokenType { get; set; } = 0;
        /// <summary>
        /// Tags 0 to 12 are written in order. The token and tokenType pair sits at tags 11 and 12,
        /// the same positions it holds in SdkProcessStartParam.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(iCodeRate, 1);
            _os.Write(iLineId, 2);
            _os.Write(iStreamType, 3);
            _os.Write(sStreamUrl, 4, false);
            _os.Write(sIpList, 5, false);
            _os.Write(hwnd, 6);
            _os.Write(bUserSdkRender, 7);
            _os.Write(volume, 8);
            _os.Write(uid, 9);
            _os.Write(sid, 10);
            _os.Write(token, 11, false);
            _os.Write(tokenType, 12);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            iCodeRate = _is.Read(iCodeRate, 1, false);
            iLineId = _is.Read(iLineId, 2, false);
            iStreamType = _is.Read(iStreamType, 3, false);
            sStreamUrl = _is.Read(sStreamUrl, 4, false);
            sIpList = _is.Read(sIpList, 5, false);
            hwnd = _is.Read(hwnd, 6, false);
            bUserSdkRender = _is.Read(bUserSdkRender, 7, false);
            volume = _is.Read(volume, 8, false);
            uid = _is.Read(uid, 9, false);
            sid = _is.Read(sid, 10, false);
            token = _is.Read(token, 11, false);
            tokenType = _is.Read(tokenType, 12, false);
        }
    };
}
