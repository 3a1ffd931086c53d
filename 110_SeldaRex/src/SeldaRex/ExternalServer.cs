using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using FXPipeWrapper;
using FXPipeWrapper.IO;
using SeldaRex.Utility;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using Wup;

namespace SeldaRex
{
    /// <summary>
    /// The pipe end of 028's PipeProxy: the client connects to the pipe named as the mutex and sends
    /// PrimaryProtocol envelopes (iUrl the pack type, sSecPck the message's type name, vData the message).
    /// A SecDownloadReq is downloaded and answered; the handlers of the others (multi-download, player
    /// update, download task, LAN, anchor, report, performance monitor) are not in the code, so those are
    /// only read and logged.
    /// </summary>
    internal class ExternalServer
    {
        private static readonly Lazy<ExternalServer> lazyInstance = new Lazy<ExternalServer>(() => new ExternalServer());
        internal static ExternalServer Instance => lazyInstance.Value;

        private static readonly HttpClient s_http = new HttpClient();

        private NamedPipeServer m_pipeServer;

        internal void Start(string sPipeName)
        {
            try
            {
                m_pipeServer = new NamedPipeServer(sPipeName);
                m_pipeServer.ClientConnected += (s, e) => LogUtils.Log("SeldaRex", "client connected");
                m_pipeServer.ClientDisconnected += (s, e) => LogUtils.Log("SeldaRex", "client disconnected");
                m_pipeServer.ServerMessage += (s, e) => OnMessage(e.byteBuf, answer => m_pipeServer.PushMessage(ref answer, s as DataServerStream));
                m_pipeServer.Start();
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaRex", ex.ToString());
            }
        }

        /// <summary>Reads one envelope; null when the bytes are no PrimaryProtocol.</summary>
        internal static PrimaryProtocol Read(byte[] buf)
        {
            var proto = WupHelper.ByteToResp<PrimaryProtocol>(buf);
            if (proto == null || string.IsNullOrEmpty(proto.sSecPck))
                return null;
            return proto;
        }

        /// <summary>Handles one envelope; answers go to reply, as envelopes of the same pack type.</summary>
        internal void OnMessage(byte[] buf, Action<byte[]> reply)
        {
            try
            {
                var proto = Read(buf);
                if (proto == null)
                    return;
                LogUtils.Log("SeldaRex", string.Format("recv {0} {1}, {2} bytes", (PrimaryPackType)proto.iUrl, proto.sSecPck, proto.vData?.Count ?? 0));
                if (proto.sSecPck == typeof(SecDownloadReq).ToString())
                {
                    var req = WupHelper.ByteToResp<SecDownloadReq>(proto.vData.ToArray());
                    Task.Run(() => Download(req, reply));
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaRex", ex.ToString());
            }
        }

        /// <summary>
        /// Fetches sDownloadUrl to sSavePath; a "zip" is fetched to a temporary file and extracted into
        /// sSavePath. Progress goes out when the request asks for it; the answer's iSucceed is 0 on
        /// success, as the requesters read it.
        /// </summary>
        private void Download(SecDownloadReq req, Action<byte[]> reply)
        {
            var rsp = new SecDownloadRsp { iSucceed = 1, sTaskGuid = req.sTaskGuid, sResId = req.sResId, sMessage = "" };
            bool bZip = req.sFileType == "zip";
            string sFile = bZip ? Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip") : req.sSavePath;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(sFile)));
                using (var response = s_http.GetAsync(req.sDownloadUrl, HttpCompletionOption.ResponseHeadersRead).Result)
                {
                    response.EnsureSuccessStatusCode();
                    long lTotal = response.Content.Headers.ContentLength ?? 0;
                    using (var input = response.Content.ReadAsStream())
                    using (var output = File.Create(sFile))
                    {
                        var chunk = new byte[81920];
                        long lDone = 0;
                        int iRead, iLast = -1;
                        while ((iRead = input.Read(chunk, 0, chunk.Length)) > 0)
                        {
                            output.Write(chunk, 0, iRead);
                            lDone += iRead;
                            int iProgress = lTotal > 0 ? (int)(lDone * 100 / lTotal) : 0;
                            if (req.iShowProgress != 0 && iProgress != iLast)
                            {
                                iLast = iProgress;
                                reply(Envelope(new SecDownloadProgress { sTaskGuid = req.sTaskGuid, iProgress = iProgress }));
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(req.sFileMd5) && !string.Equals(FileMd5(sFile), req.sFileMd5, StringComparison.OrdinalIgnoreCase))
                    rsp.sMessage = "md5 mismatch";
                else if (bZip && !Uncompress.Instance.UnCompressFile(req.sSavePath, sFile, req.sDownloadUrl))
                    rsp.sMessage = "uncompress failed";
                else
                    rsp.iSucceed = 0;
            }
            catch (Exception ex)
            {
                rsp.sMessage = ex.Message;
                LogUtils.Error("SeldaRex", "download " + req.sDownloadUrl + ": " + ex.Message);
            }
            try
            {
                if (bZip)
                    File.Delete(sFile);
            }
            catch
            {
            }
            reply(Envelope(rsp));
        }

        private static string FileMd5(string sFile)
        {
            using (var file = File.OpenRead(sFile))
                return Convert.ToHexString(MD5.HashData(file));
        }

        private static byte[] Envelope<T>(T msg) where T : Wup.Jce.JceStruct
        {
            var proto = new PrimaryProtocol
            {
                iUrl = (int)PrimaryPackType.kSecPackTypeDownload,
                sSecPck = typeof(T).ToString(),
                vData = WupHelper.RespToBytes(msg).ToList()
            };
            return WupHelper.RespToBytes(proto);
        }
    }
}
