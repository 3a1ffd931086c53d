/*
 * Writes log lines under the "VideoManager" tag and packs notice objects into pipe protocol
 * messages. Packing has two layers. ToPipeClientData serializes a known notice type into a
 * ProcessToClient with a numeric iUri. ToPipeProtocolData serializes that wrapper again,
 * Base64-encodes it and stores the ASCII bytes in a PipeProtocol. MakeClientToProtocolData chains
 * the two steps and turns any failure into null.
 */
using System;
using QuaneRex;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Report;

namespace Zenterix.VideoManagerWindow
{
    public class LogHelper
    {
        /// <summary>
        /// Logging failures are swallowed so a broken logger never interrupts the caller.
        /// </summary>
        public static void LogInfo(string log)
        {
            try
            {
                LogUtils.Log("VideoManager", log);
            }
            catch
            {
            }
        }

        public static void LogError(string log)
        {
            try
            {
                LogUtils.Error("VideoManager", log);
            }
            catch
            {

            }
        }

        /// <summary>
        /// The input always goes through ToPipeClientData first, so the result always takes the
        /// ProcessToClient branch of ToPipeProtocolData. A null obj throws on GetType and ends up
        /// here as null.
        /// </summary>
        internal static PipeProtocol MakeClientToProtocolData(object obj)
        {
            try
            {
                return ToPipeProtocolData(ToPipeClientData(obj));
            }
            catch{ }

            return null;
        }

        /// <summary>
        /// Matching uses exact runtime types (GetType() == typeof), so a subclass of a listed
        /// notice type matches no branch. A type with no branch gets a ProcessToClient whose iUri
        /// and vData are left unset.
        /// </summary>
        internal static ProcessToClient ToPipeClientData(object obj)
        {
            Type type = obj.GetType();
            ProcessToClient processToClient = new ProcessToClient();

            // Each branch gives a fixed iUri: WindowNotice 1, StreamInfo 2, StopNotice 3,
            // PauseNotice 4, VolumeNotice 5, UserInfo 10, SeekVodNotice 11, ChangeVodSpeedInfo 20.
            // The receiving side must use the same numbers.
            if (type == typeof(WindowNotice))
            {
                var windowNotice = obj as WindowNotice;
                if (windowNotice != null)
                {
                    processToClient.iUri = 1;
                    processToClient.vData = new System.Collections.Generic.List<byte>(Wup.WupHelper.RespToBytes(windowNotice));
                }
            }
            else if (type == typeof(StreamInfo))
            {
                var streamInfo = obj as StreamInfo;
                if (streamInfo != null)
                {
                    processToClient.iUri = 2;
                    processToClient.vData = new System.Collections.Generic.List<byte>(Wup.WupHelper.RespToBytes(streamInfo));
                }
            }
            else if (type == typeof(StopNotice))
            {
                var stopNotice = obj as StopNotice;
                if (stopNotice != null)
                {
                    processToClient.iUri = 3;
                    processToClient.vData = new System.Collections.Generic.List<byte>(Wup.WupHelper.RespToBytes(stopNotice));
                }
            }
            else if (type == typeof(PauseNotice))
            {
                var pauseNotice = obj as PauseNotice;
                if (pauseNotice != null)
                {
                    processToClient.iUri = 4;
                    processToClient.vData = new System.Collections.Generic.List<byte>(Wup.WupHelper.RespToBytes(pauseNotice));
                }
            }
            else if (type == typeof(VolumeNotice))
            {
                var volumeNotice = obj as VolumeNotice;
                if (volumeNotice != null)
                {
                    processToClient.iUri = 5;
                    processToClient.vData = new System.Collections.Generic.List<byte>(Wup.WupHelper.RespToBytes(volumeNotice));
                }
            }
            else if (type == typeof(UserInfo))
            {
                var userInfo = obj as UserInfo;
                if (userInfo != null)
                {
                    processToClient.iUri = 10;
                    processToClient.vData = new System.Collections.Generic.List<byte>(Wup.WupHelper.RespToBytes(userInfo));
                }
            }
            else if (type == typeof(SeekVodNotice))
            {
                var seekVodNotice = obj as SeekVodNotice;
                if (seekVodNotice != null)
                {
                    processToClient.iUri = 11;
                    processToClient.vData = new System.Collections.Generic.List<byte>(Wup.WupHelper.RespToBytes(seekVodNotice));
                }
            }
            else if (type == typeof(ChangeVodSpeedInfo))
            {
                var ChangeVodSpeedInfo = obj as ChangeVodSpeedInfo;
                if (ChangeVodSpeedInfo != null)
                {
                    processToClient.iUri = 20;
                    processToClient.vData = new System.Collections.Generic.List<byte>(Wup.WupHelper.RespToBytes(ChangeVodSpeedInfo));
                }
            }
            return processToClient;
        }

        /// <summary>
        /// The checks run in order ProcessToClient, TafRsp, TafPush. ProcessToClient gives uri 0
        /// and iFirst 1, TafRsp gives uri 3 and iFirst 1, and TafPush gives uri 4 and iFirst 0. Any
        /// other type leaves data empty, so the method returns null.
        /// </summary>
        internal static PipeProtocol ToPipeProtocolData(object obj)
        {
            string data = "";
            int uri = 0;
            int first = 0;
            var processToClient = obj as ProcessToClient;
            if (processToClient != null)
            {
                uri = 0;
                // Base64 output contains only ASCII characters, so the ASCII encoding below keeps
                // the payload byte-for-byte.
                data = System.Convert.ToBase64String(Wup.WupHelper.RespToBytes(processToClient));
                first = 1;
            }
            else
            {
                var tafRsp = obj as TafRsp;
                if (tafRsp != null)
                {
                    uri = 3;
                    data = System.Convert.ToBase64String(Wup.WupHelper.RespToBytes(tafRsp));
                    first = 1;
                }
                else
                {
                    var tafPush = obj as TafPush;
                    if (tafPush != null)
                    {
                        uri = 4;
                        data = System.Convert.ToBase64String(Wup.WupHelper.RespToBytes(tafPush));
                    }
                }
            }

            // Null is returned both for unrecognised input and when serialization produced zero
            // bytes, because Base64 of an empty array is also "".
            if (!string.IsNullOrEmpty(data))
            {
                return new PipeProtocol
                {
                    iUri = uri,
                    vData = new System.Collections.Generic.List<byte>(System.Text.Encoding.ASCII.GetBytes(data)),
                    iFirst = first
                };
            }

            return null;
        }
    }
}
