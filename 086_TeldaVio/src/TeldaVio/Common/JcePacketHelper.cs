/*
 * Converts between byte arrays and Jce structures, either as a bare structure stream or wrapped in
 * a UniPacket under one named entry. Every method catches any exception, logs a fixed message
 * without the exception details, and returns -1; success returns 0. Out parameters are set to null
 * or default first, so a failed call leaves them empty.
 */
using System;
using Wup.Jce;
using Wup;

namespace TeldaVio.Common
{
    internal class JcePacketHelper
    {
        /// <summary>
        /// Fills the caller's existing structure in place rather than creating a new one.
        /// </summary>
        public static int decodeJcePacket(JceStruct taf, byte[] data)
        {
            try
            {
                JceInputStream _is = new JceInputStream(data);
                taf.ReadFrom(_is);
            }
            catch (Exception)
            {
                Logger.Instance.Error("JcePacketHelper decodeJcePacket exception happened.");
                return -1;
            }
            return 0;
        }
        public static int decodeUniPacket<T>(byte[] data, out T output)
        {
            output = default(T);
            try
            {
                var unipacket = new UniPacket();
                unipacket.Decode(data, 0);
                // Only the entry named tRsp is read. That is the key the two-argument encode
                // overload writes, so packets built by it decode here.
                output = unipacket.Get<T>("tRsp");
            }
            catch (Exception)
            {
                Logger.Instance.Error("JcePacketHelper decodeUniPacket exception happened.");
                return -1;
            }
            return 0;
        }
        public static int encodeUniPacket<T>(out byte[] out_pack, T in_pack, string servantName, string jceFuncName, int reqId)
        {
            out_pack = null;
            try
            {
                var unipacket = new UniPacket();
                unipacket.ServantName = servantName;
                unipacket.FuncName = jceFuncName;
                unipacket.RequestId = reqId;
                // Requests go under tReq, which decodeUniPacket does not read.
                unipacket.Put("tReq", in_pack);
                out_pack = unipacket.Encode();
            }
            catch (Exception)
            {
                Logger.Instance.Error("JcePacketHelper encodeUniPacket exception happened.");
                return -1;
            }
            return 0;
        }
        public static int encodeUniPacket<T>(out byte[] out_pack, T in_pack)
        {
            out_pack = null;

            try
            {
                var unipacket = new UniPacket();
                // A fixed servant name, function name and request id of 1, together with the tRsp
                // key, give a response-shaped packet that decodeUniPacket can read back.
                unipacket.ServantName = "1";
                unipacket.FuncName = "1";
                unipacket.RequestId = 1;
                unipacket.Put("tRsp", in_pack);

                out_pack = unipacket.Encode();
            }
            catch (Exception)
            {
                Logger.Instance.Error("JcePacketHelper encodeUniPacket exception happened.");
                return -1;
            }
            return 0;
        }
        public static int encodeJcePacket(JceStruct _t, out byte[] out_pack)
        {
            out_pack = null;

            try
            {
                JceOutputStream _os = new JceOutputStream();
                _t.WriteTo(_os);
                // The output array is assigned only after WriteTo succeeds; on failure it stays
                // null.
                out_pack = _os.toByteArray();
            }
            catch (Exception)
            {
                Logger.Instance.Error("JcePacketHelper encodeJcePacket exception happened.");
                return -1;
            }
            return 0;
        }
    }
}
