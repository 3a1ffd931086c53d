/*
 * Defines signalling messages: a plain event with a description, the same event with a string
 * parameter map added at tag 2, and an interaction message holding a type number and a byte list.
 * The two event types share tags 0 and 1, so a payload with parameters decoded as the plain event
 * yields the same event and description and leaves out only the map.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace VelreNex.Welrito
{
    // 信令事件
    public class WelritoEvent : Wup.Jce.JceStruct
    {
        public string sEvent { get; set; } = "";

        public string sDesc { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sEvent = _is.Read(sEvent, 0, false);
            sDesc = _is.Read(sDesc, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sEvent, 0, true);
            _os.Write(sDesc, 1, true);
        }
    }

    /// <summary>
    /// 信令事件
    /// 可携带参数
    /// </summary>
    public class WelritoEventWithParam : Wup.Jce.JceStruct
    {
        public string sEvent { get; set; } = "";

        public string sDesc { get; set; } = "";

        /// <summary>
        /// No initializer, so vEventParams is null when tag 2 is absent and stays null until a
        /// caller assigns a map.
        /// </summary>
        public Dictionary<string, string> vEventParams { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sEvent = _is.Read(sEvent, 0, false);
            sDesc = _is.Read(sDesc, 1, false);
            vEventParams = (Dictionary<string, string>)_is.Read(vEventParams, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sEvent, 0, true);
            _os.Write(sDesc, 1, true);
            _os.Write(vEventParams, 2);
        }
    }

    /// <summary>
    /// 信令互动消息
    /// </summary>
    public class WelritoMsg : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 广告信令消息类型
        /// AdMsgType_ZenterixAd
        /// AdMsgType_TianshuAd
        /// AdMsgType_GameCenter
        /// </summary>
        public int iMsgType { get; set; } = 0;

        /// <summary>
        /// 信令互动消息Buffer
        /// </summary>
        public List<byte> vData { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // iMsgType defaults to 0 when tag 0 is missing.
            iMsgType = _is.Read(iMsgType, 0, false);
            // vData has no initializer, so the read template is null on a fresh instance; the
            // returned object is cast to List<byte>, and the field is a list rather than the
            // byte[] used for byte payloads in the other files.
            vData = (List<byte>)_is.Read(vData, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iMsgType, 0);
            _os.Write(vData, 1);
        }
    }
}
