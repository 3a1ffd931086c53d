/*
 * Declares the Jce structs exchanged with a WeChat mini program: a launch request, start
 * arguments, event messages, and request and response commands that both carry RequestId at tag 0.
 * The structs differ in how strictly they decode. LaunchAppletReq and StartArgs require every tag,
 * WXAppletRequestCommand requires its first two, and the event and response structs require none.
 */
using System;
using Wup.Jce;

namespace ShareWXAppletMsg
{
    /// <summary>
    /// 加载小程序的请求参数
    /// </summary>
    public class LaunchAppletReq : JceStruct
    {
        public string wxAppId { get; set; } = "";

        /// <summary>
        /// 微信小程序的路径
        /// </summary>
        public string sPath { get; set; } = "";


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.wxAppId, 0, true);
            _os.Write(this.sPath, 1, true);
        }

        /// <summary>
        /// Passes true as the require flag for both tags, so a stream that lacks either one is
        /// treated as an error instead of keeping the empty defaults.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.wxAppId = _is.Read(this.wxAppId, 0, true);
            this.sPath = _is.Read(this.sPath, 1, true);
        }

    }


    /// <summary>
    /// Holds a log directory string at tag 0 and a device id string at tag 1, both starting empty.
    /// </summary>
    public class StartArgs : JceStruct
    {
        public string LogDir { get; set; } = "";

        /// <summary>
        /// 设备Id
        /// </summary>
        public string QiMei32 { get; set; } = "";


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.LogDir, 0, true);
            _os.Write(this.QiMei32, 1, true);
        }

        /// <summary>
        /// As with LaunchAppletReq, both tags are required on read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.LogDir = _is.Read(this.LogDir, 0, true);
            this.QiMei32 = _is.Read(this.QiMei32, 1, true);
        }
    }

    /// <summary>
    /// Carries eventId at tag 0 and jsonData at tag 1. Neither tag is required when reading.
    /// </summary>
    public class WXAppletEventMsg : JceStruct
    {
        public string jsonData { get; set; } = "";
        public int eventId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.eventId, 0);
            _os.Write(this.jsonData, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.eventId = _is.Read(this.eventId, 0, false);
            this.jsonData = _is.Read(this.jsonData, 1, false);
        }

    }


    /// <summary>
    /// Internal request command. RequestId and FuncName must be present when decoding, while Data
    /// at tag 2 is optional and keeps its empty-array default if absent.
    /// </summary>
    internal class WXAppletRequestCommand : JceStruct
    {
        public int RequestId { get; set; }
        public string FuncName { get; set; } = "";
        public byte[] Data { get; set; } = Array.Empty<byte>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.RequestId, 0);
            _os.Write(this.FuncName, 1, true);
            _os.Write(this.Data, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.RequestId = _is.Read(this.RequestId, 0, true);
            this.FuncName = _is.Read(this.FuncName, 1, true);
            this.Data = _is.Read(this.Data, 2, false);
        }
    }

    public class WXAppletResponseCommand : JceStruct
    {
        public int RequestId { get; set; }
        public ResponseCommandType CommandType { get; set; }
        /// <summary>
        /// Data and ErrorMessage start empty, not null.
        /// </summary>
        public byte[] Data { get; set; } = Array.Empty<byte>();
        public string ErrorMessage { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.RequestId, 0);
            // The enum is written as its int value at tag 1.
            _os.Write((int)this.CommandType, 1);
            _os.Write(this.Data, 2);
            _os.Write(this.ErrorMessage, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.RequestId = _is.Read(this.RequestId, 0, false);
            // Reads tag 1 as an int with the current enum value as fallback. C# enum casts do not
            // validate, so a number with no matching ResponseCommandType member still decodes.
            this.CommandType = (ResponseCommandType)_is.Read((int)this.CommandType, 1, false);
            this.Data = _is.Read(this.Data, 2, false);
            this.ErrorMessage = _is.Read(this.ErrorMessage, 3, false);
        }
    }
}
