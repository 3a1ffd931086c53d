using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Wup.Jce;

namespace Wup
{
    /// <summary>
    /// Turns structs into bytes and UniPackets and back. Plain bytes are a struct's fields as
    /// WriteTo writes them, with no struct head. A request packet carries the struct under
    /// "tReq", a reply under "tRsp" and the server's return code under "".
    /// </summary>
    public static class WupHelper
    {
        private const string ReqKey = "tReq";
        private const string RspKey = "tRsp";
        public const string WupUrl = "http://wup.example";
        public const string TestWupUrl = "http://testwup.example";

        private static int _requestId;

        /// <summary>
        /// Unconstrained because generic callers pass their own T; it must be a JceStruct.
        /// </summary>
        public static byte[] RespToBytes<T>(this T rsp)
        {
            var os = new JceOutputStream();
            ((JceStruct)(object)rsp).WriteTo(os);
            return os.toByteArray();
        }

        public static string RspToBase64<T>(T rsp)
        {
            return Convert.ToBase64String(RespToBytes(rsp));
        }

        public static T ByteToResp<T>(this byte[] data) where T : JceStruct, new()
        {
            var rsp = new T();
            rsp.ReadFrom(new JceInputStream(data));
            return rsp;
        }

        public static T ByteToResp<T>(List<byte> data) where T : JceStruct, new()
        {
            return ByteToResp<T>(data.ToArray());
        }

        /// <summary>
        /// Reads only the first len bytes, for a reused buffer that holds older data after them.
        /// </summary>
        public static T ByteToResp2<T>(byte[] buffer, int len) where T : JceStruct, new()
        {
            return ByteToResp<T>(buffer.AsSpan(0, len).ToArray());
        }

        public static T ListByteToResp<T>(List<byte> data) where T : JceStruct, new()
        {
            return ByteToResp<T>(data.ToArray());
        }

        /// <summary>
        /// Fills st from data; false when the bytes do not decode, leaving st partly filled.
        /// </summary>
        public static bool ReadJceStruct(JceStruct st, List<byte> data)
        {
            try
            {
                st.ReadFrom(new JceInputStream(data.ToArray()));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A struct that came from another module may be a different class of the same name, so it
        /// is carried over through its bytes unless it already is a T.
        /// </summary>
        public static T JceToResp<T>(this JceStruct jce) where T : JceStruct, new()
        {
            if (jce == null)
            {
                return null;
            }
            return jce as T ?? ByteToResp<T>(RespToBytes(jce));
        }

        public static UniPacket MakeupPacket<T>(this T req, string appName, string funcName)
        {
            return MakeupPacket(req, appName, funcName, ReqKey);
        }

        /// <summary>
        /// Some callers name the function argument "function"; the default key lets them reach this
        /// overload with three arguments.
        /// </summary>
        public static UniPacket MakeupPacket<T>(T req, string appName, string function, string key = ReqKey)
        {
            var pack = new UniPacket
            {
                ServantName = appName,
                FuncName = function,
                RequestId = Interlocked.Increment(ref _requestId)
            };
            pack.Put(key, req);
            return pack;
        }

        public static UniPacket MakeupPacket(byte[] data)
        {
            var pack = new UniPacket();
            pack.Decode(data);
            return pack;
        }

        /// <summary>
        /// Decodes the first len bytes of buffer; null when they are no packet.
        /// </summary>
        public static UniPacket MakeupPacket2(byte[] buffer, int len)
        {
            try
            {
                return MakeupPacket(buffer.AsSpan(0, len).ToArray());
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static T PacketToResp<T>(this UniPacket pack)
        {
            return pack == null ? default : pack.Get<T>(RspKey);
        }

        /// <summary>
        /// Returns the server's return code (-1 when the packet is null or has none).
        /// </summary>
        public static int PacketToResp<T>(UniPacket pack, out T rsp)
        {
            rsp = PacketToResp<T>(pack);
            return pack == null ? -1 : pack.Get("", -1);
        }

        public static T PacketToReq<T>(UniPacket pack)
        {
            return pack == null ? default : pack.Get<T>(ReqKey);
        }

        /// <summary>
        /// Wraps a message for the local pipe: the function name says what it is, and the message
        /// travels under "tReq" as in a request.
        /// </summary>
        public static UniPacket MessageToPacket(JceStruct msg, string funcName)
        {
            return MakeupPacket(msg, funcName, funcName);
        }

        public static T PacketToMessage<T>(UniPacket pack)
        {
            return PacketToReq<T>(pack);
        }

        /// <summary>
        /// Posts the packet to the wup server (the test one when bTest) and returns the decoded
        /// reply, or null when the post fails or the return code is negative.
        /// </summary>
        public static UniPacket PacketHttpSend(UniPacket pack, bool bTest)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(bTest ? TestWupUrl : WupUrl);
                request.Timeout = 5000;
                request.Method = "POST";
                byte[] data = pack.Encode();
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(data, 0, data.Length);
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                using (Stream readStream = response.GetResponseStream())
                using (var body = new MemoryStream())
                {
                    readStream.CopyTo(body);
                    UniPacket readPack = MakeupPacket(body.ToArray());
                    return readPack.Get("", -1) >= 0 ? readPack : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
