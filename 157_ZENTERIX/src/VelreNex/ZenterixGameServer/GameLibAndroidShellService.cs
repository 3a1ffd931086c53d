/*
 * Declares the request and response messages of a game service shell, each a Jce structure whose
 * WriteTo and ReadFrom use the same fixed tags. Most responses carry a single int HResult at tag
 * 0, which ReadFrom passes as required, so a message lacking it fails to decode instead of
 * yielding zero. Requests without arguments have empty bodies that write and read nothing.
 * GameServerRequestCommand and GameServerResponseCommand form a generic envelope: a RequestId, a
 * function name or command type, an opaque Data byte array, and an error string on the response
 * side. Several payloads are JSON text held in string fields that default to "{}".
 */
using System;

namespace VelreNex.ZenterixGameServer
{
    /// <summary>
    /// HResult at tag 0 must be present on read, while Gid at tag 1 is optional and stays an empty
    /// string if missing.
    /// </summary>
    public class Aria2AddTaskRsp : Wup.Jce.JceStruct
    {
        public int HResult { get; set; }
        public string Gid { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(HResult, 0);
            _os.Write(Gid, 1, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            HResult = _is.Read(HResult, 0, true);
            Gid = _is.Read(Gid, 1, false);
        }
    }

    /// <summary>
    /// Like the pause, force-pause and start requests below, this request names one task by Gid at
    /// tag 0 and requires it on read, so a message without it fails to decode rather than producing
    /// an empty Gid.
    /// </summary>
    public class Aria2CancelTaskReq : Wup.Jce.JceStruct
    {
        public string Gid { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(Gid, 0, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            Gid = _is.Read(Gid, 0, true);
        }
    }

    public class Aria2CancelTaskRsp : Wup.Jce.JceStruct
    {
        public int HResult { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(HResult, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            HResult = _is.Read(HResult, 0, true);
        }
    }

    /// <summary>
    /// No fields: both methods are empty, so the encoded form carries no tags and every instance
    /// decodes the same.
    /// </summary>
    public class Aria2ForcePauseAllTaskReq : Wup.Jce.JceStruct
    {
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
        }
    }

    public class Aria2ForcePauseAllTaskRsp : Wup.Jce.JceStruct
    {
        public int HResult { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(HResult, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            HResult = _is.Read(HResult, 0, true);
        }
    }

    public class Aria2ForcePauseTaskReq : Wup.Jce.JceStruct
    {
        public string Gid { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(Gid, 0, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            Gid = _is.Read(Gid, 0, true);
        }
    }

    public class Aria2ForcePauseTaskRsp : Wup.Jce.JceStruct
    {
        public int HResult { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(HResult, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            HResult = _is.Read(HResult, 0, true);
        }
    }

    /// <summary>
    /// Same empty layout as Aria2ForcePauseAllTaskReq; nothing is written or read.
    /// </summary>
    public class Aria2PauseAllTaskReq : Wup.Jce.JceStruct
    {
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
        }
    }

    public class Aria2PauseAllTaskRsp : Wup.Jce.JceStruct
    {
        public int HResult { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(HResult, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            HResult = _is.Read(HResult, 0, true);
        }
    }

    public class Aria2PauseTaskReq : Wup.Jce.JceStruct
    {
        public string Gid { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(Gid, 0, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            Gid = _is.Read(Gid, 0, true);
        }
    }

    public class Aria2PauseTaskRsp : Wup.Jce.JceStruct
    {
        public int HResult { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(HResult, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            HResult = _is.Read(HResult, 0, true);
        }
    }

    public class Aria2StartTaskReq : Wup.Jce.JceStruct
    {
        public string Gid { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(Gid, 0, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            Gid = _is.Read(Gid, 0, true);
        }
    }

    /// <summary>
    /// Argument-free request; it writes and reads no tags.
    /// </summary>
    public class CloudInstallEngineReq : Wup.Jce.JceStruct
    {
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
        }
    }

    public class CloudInstallEngineRsp : Wup.Jce.JceStruct
    {
        public int HResult { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(HResult, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            HResult = _is.Read(HResult, 0, true);
        }
    }

    /// <summary>
    /// Empty body, like CloudInstallEngineReq; its result travels in CloudIsEngineInstalledRsp's
    /// bool.
    /// </summary>
    public class CloudIsEngineInstalledReq : Wup.Jce.JceStruct
    {
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
        }
    }

    /// <summary>
    /// AppJsonInfo holds JSON text and defaults to "{}", an empty JSON object; because tag 0 is
    /// required on read, that default only matters when an unset instance is written.
    /// </summary>
    public class CloudLaunchAppReq : Wup.Jce.JceStruct
    {
        public string AppJsonInfo { get; set; } = "{}";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(AppJsonInfo, 0, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            AppJsonInfo = _is.Read(AppJsonInfo, 0, true);
        }
    }

    public class CloudLaunchAppRsp : Wup.Jce.JceStruct
    {
        public int HResult { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(HResult, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            HResult = _is.Read(HResult, 0, true);
        }
    }

    /// <summary>
    /// Both tags are required on read: an int event id at tag 0 and its JSON payload at tag 1.
    /// </summary>
    public class EventCallBackData : Wup.Jce.JceStruct
    {
        public int AndroidEngineEventId { get; set; }

        public string JsonData { get; set; } = "{}";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(AndroidEngineEventId, 0);
            _os.Write(JsonData, 1, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            AndroidEngineEventId = _is.Read(AndroidEngineEventId, 0, true);
            JsonData = _is.Read(JsonData, 1, true);
        }
    }

    /// <summary>
    /// Generic call envelope: RequestId and FuncName are required on read, while Data at tag 2 is
    /// optional and keeps its empty-array default when absent, so Data.Length can be read without a
    /// null check.
    /// </summary>
    public class GameServerRequestCommand : Wup.Jce.JceStruct
    {
        public int RequestId { get; set; }
        public string FuncName { get; set; } = "";
        public byte[] Data { get; set; } = Array.Empty<byte>();

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(RequestId, 0);
            _os.Write(FuncName, 1, true);
            _os.Write(Data, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            RequestId = _is.Read(RequestId, 0, true);
            FuncName = _is.Read(FuncName, 1, true);
            Data = _is.Read(Data, 2, false);
        }
    }

    /// <summary>
    /// Response envelope with RequestId at tag 0, the same tag the request envelope uses. Unlike
    /// the request, every field is optional on read, so an empty message decodes to RequestId 0,
    /// the zero value of CommandType, an empty Data and an empty ErrorMessage.
    /// </summary>
    public class GameServerResponseCommand : Wup.Jce.JceStruct
    {
        public int RequestId { get; set; }
        public ResponseCommandType CommandType { get; set; }
        public byte[] Data { get; set; } = Array.Empty<byte>();
        public string ErrorMessage { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(RequestId, 0);
            // CommandType goes on the wire as its int value and is cast back on read.
            _os.Write((int)CommandType, 1);
            _os.Write(Data, 2);
            _os.Write(ErrorMessage, 3, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            RequestId = _is.Read(RequestId, 0, false);
            CommandType = (ResponseCommandType)_is.Read((int)CommandType, 1, false);
            Data = _is.Read(Data, 2, false);
            ErrorMessage = _is.Read(ErrorMessage, 3, false);
        }
    }

    public class AndroidIsEngineInstalledReq : Wup.Jce.JceStruct
    {
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
        }
    }

    /// <summary>
    /// A single bool at tag 0, required on read; CloudIsEngineInstalledRsp below has the identical
    /// layout, so the two decode each other's bytes.
    /// </summary>
    public class AndroidIsEngineInstalledRsp : Wup.Jce.JceStruct
    {
        public bool IsInstalled { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(IsInstalled, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            IsInstalled = _is.Read(IsInstalled, 0, true);
        }
    }

    public class CloudIsEngineInstalledRsp : Wup.Jce.JceStruct
    {
        public bool IsInstalled { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(IsInstalled, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            IsInstalled = _is.Read(IsInstalled, 0, true);
        }
    }

    /// <summary>
    /// Sent at startup. Source defaults to "zenterix" when the caller does not set it, and both
    /// fields are required on read.
    /// </summary>
    public class StartArgs : Wup.Jce.JceStruct
    {
        public string LogDir { get; set; } = "";
        public string Source { get; set; } = "zenterix";

        /// <summary>
        /// LogDir is written at tag 0 and Source at tag 1; an unset LogDir goes out as an empty
        /// string.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(LogDir, 0, true);
            _os.Write(Source, 1, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            LogDir = _is.Read(LogDir, 0, true);
            Source = _is.Read(Source, 1, true);
        }
    }

    /// <summary>
    /// Two JSON strings at tags 0 and 1, both optional on read; a missing tag leaves "{}", so the
    /// field still holds empty-object JSON text rather than an empty string.
    /// </summary>
    public class GetEngineInstallEventRsp : Wup.Jce.JceStruct
    {
        public string EngineInstallJsonData { get; set; } = "{}";
        public string DownLoadJsonData { get; set; } = "{}";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(EngineInstallJsonData, 0, true);
            _os.Write(DownLoadJsonData, 1, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            EngineInstallJsonData = _is.Read(EngineInstallJsonData, 0, false);
            DownLoadJsonData = _is.Read(DownLoadJsonData, 1, false);
        }
    }
}
