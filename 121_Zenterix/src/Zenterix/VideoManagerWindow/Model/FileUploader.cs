/*
 * Uploads one local video file in resumable chunks and tracks whether the upload may go on.
 * StartUpload drives the flow: DoInitUpload calls _InitUploadInfo, which hashes the file, derives
 * a fuid, fetches a token over the Wup packet channel, calls the platform init endpoint for a
 * platform vid, chunk size and pending chunk numbers, then registers the task with the zenterix
 * server. _DoUploadFile then posts each pending chunk as multipart form data and reports progress
 * through the callback interface. The token, both vids, the chunk list and the sizes live in
 * instance fields, so init must succeed before the chunk upload or DeleteUploadFile can use them.
 * Stop only changes the state, which the upload steps poll to end early.
 */
using BelvaTra.Net;
using BelvaTra.Report;
using ZENTERIX;
using IXRANIA;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Wup;
using BelvaTra;

namespace Zenterix.VideoManagerWindow.Model
{
    /// <summary>
    /// Holds the state of one upload for one file path; the same instance serves start, stop and
    /// resume, so the MD5, fuid and token stay in fields between calls.
    /// </summary>
    class FileUploader
    {
        /// <summary>
        /// Local error codes are negative and lie below this base, apart from the 1 success and 0
        /// generic failure values that the init chain returns in Item1.
        /// </summary>
        public const int kLocalErrorCodeBegin = -5000;                   // 拆分请求返回错误的范围内, 查错误信息可排查在哪
        public const int kLocalErrorFileNotExist = -5001;                // 文件不存在
        public const int kLocalErrorNetError = -5002;                    // 网络错误
        public const int kLocalErrorUploadTaskExist = -5003;             // 上传任务已存在
        public const int kLocalErrorUserInBlacklist = -5004;             // 用户处于秩序黑名单中，不可上传
        public const int kLocalErrorFileHasUploaded = -5005;             // 文件已经上传完成

        /// <summary>
        /// The init and chunk steps poll this state; only fusUploading lets work go on, and any
        /// other value set from outside makes the next check stop.
        /// </summary>
        public enum FileUploadState
        {
            fusWaitingForUpload,     // 待上传状态
            fusStop,                 // 暂停状态（暂停上传）
            fusPreUpload,            // 准备上传状态（初始化上传上下文）
            fusUploading,            // 上传中
            fusFailed                // 上传失败
        }

        /// <summary>
        /// Only the path and callback are stored; no file or network work happens until
        /// StartUpload. In the dev environment the platform base URL field is replaced before any
        /// request is built from it.
        /// </summary>
        public FileUploader(string sFilePath, IFileUploaderUploadProgressCallback iCallback)
        {
            if (FXService.Instance.bDevEnv)
                _sPlatformUploadUrl = " https://test.video-upload.example";

            _iCallback = iCallback;
            _sFilePath = sFilePath;
        }

        /// <summary>
        /// Reads under _lockObj so the value is read consistently across threads; ChangeUploadState
        /// takes the same lock.
        /// </summary>
        public FileUploadState GetUploadState()
        {
            lock (_lockObj)
            {
                return _uploadState;
            }
        }

        /// <summary>
        /// Writes under the same lock; any value other than fusUploading makes the upload steps
        /// stop at their next check.
        /// </summary>
        public void ChangeUploadState(FileUploadState state)
        {
            lock (_lockObj)
            {
                _uploadState = state;
            }
        }

        /// <summary>
        /// Does not cancel a request directly: it sets fusStop, and StartUpload, _DoUploadFile and
        /// the chunk write loop notice it at their next state check, which during a chunk comes
        /// after each 8192-byte write.
        /// </summary>
        public void Stop()
        {
            ChangeUploadState(FileUploadState.fusStop);
        }


        // 开始/继续上传
        public async void StartUpload()
        {
            // StartUpload is async void, so its exceptions cannot reach the caller; they are
            // caught below and only logged. The fusUploading check makes a second call return at
            // once while one is running.
            try
            {
                if (_uploadState == FileUploadState.fusUploading)
                    return;

                // Set before the init is awaited so a Stop during init is seen. Nothing below
                // resets the state when the upload ends, so another call returns at the check
                // above until ChangeUploadState or Stop sets a different state.
                _uploadState = FileUploadState.fusUploading;

                bool bRet = false;
                string errMsg = "";
                // Item1 is 1 only when both the platform init and the zenterix server init
                // succeeded; 0 or a negative local code comes with the message in Item2.
                var result = await DoInitUpload();
                if (result.Item1 == 1)
                {
                    // A Stop issued while init was awaited ends here without OnUploadFinish.
                    if (_uploadState == FileUploadState.fusStop)
                        return;

                    // _DoUploadFile runs synchronously on this continuation and blocks until every
                    // pending chunk has been posted or the loop stops.
                    bRet = _DoUploadFile(out errMsg);
                }
                else if (result.Item1 != 1)
                {
                    bRet = false;
                    errMsg = result.Item2;
                }

                // Finish is reported only if the state stayed fusUploading, so a stopped task
                // never gets OnUploadFinish; success and failure both go through this one
                // callback.
                if (_uploadState == FileUploadState.fusUploading)
                {
                    _iCallback?.OnUploadFinish(_sFilePath, bRet, errMsg);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Wraps _InitUploadInfo with three callbacks: OnBeforeUploadInit first, OnUploadInit with
        /// the result code, the current _sVid and the message, and OnAfterUploadInit only when init
        /// succeeded and Stop was not called in between. Any exception, including one thrown inside
        /// a callback, gives (0, "").
        /// </summary>
        public async Task<Tuple<int, string>> DoInitUpload()
        {
            try
            {
                _iCallback?.OnBeforeUploadInit(_sFilePath);

                Tuple<int, string> result = await _InitUploadInfo();

                _iCallback?.OnUploadInit(_sFilePath, result.Item1, _sVid, result.Item2);

                if (result.Item1 == 1 && _uploadState != FileUploadState.fusStop)
                {
                    _iCallback?.OnAfterUploadInit(_sFilePath);
                }

                return result;
            }
            catch { }

            return new Tuple<int, string>(0, "");
        }

        /// <summary>
        /// Returns (1, "") only when ReqUploadInit succeeds. The file MD5 and the fuid are kept in
        /// fields, so a resumed upload of an unchanged file keeps the same fuid.
        /// </summary>
        async Task<Tuple<int, string>> _InitUploadInfo() // 第一步调用 zenterix server 接口，创建视频上传任务，需要传用户信息、文件相关信息，返回平台接口 token 用于调用平台接口
        {
            try
            {
                // One MD5 instance hashes the whole file and, when needed, the fuid source string.
                HashAlgorithm alg = MD5.Create();

                if (!File.Exists(_sFilePath))
                {
                    // 文件路径不存在
                    ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kInitUploadInfo, -1, "", -1, "文件路径不存在");
                    return new Tuple<int, string>(kLocalErrorFileNotExist, "文件路径不存在");
                }

                FileStream fs = new FileStream(_sFilePath, FileMode.Open, FileAccess.Read);
                // Hashes the whole file in one pass, so every byte is read before any network call
                // is made.
                byte[] hashbyte = alg.ComputeHash(fs);
                string sFileMd5 = _ByteArrayToHexString(hashbyte);
                bool bNewMd5 = false;
                // _sFileMd5 starts empty, so the first call always counts as a new MD5 and builds
                // a fuid; later calls rebuild it only when the content hash changed.
                if (sFileMd5 != _sFileMd5)
                {
                    // 文件内容改变（删除文件并生成新文件）
                    bNewMd5 = true;
                    _sFileMd5 = sFileMd5;
                }
                fs.Close();

                // _ByteArrayToHexString returns empty only when it throws, so this catches a
                // failed hash conversion.
                if (sFileMd5.Length <= 0)
                {
                    LogHelper.LogError("file md5 length <= 0");
                    ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kInitUploadInfo, -1, "", -1, "文件加载失败");
                    return new Tuple<int, string>(0, "文件加载失败");
                }

                FileInfo fileInfo = new FileInfo(_sFilePath);
                // Stored for _InitUploadedFileSize and for the progress percentage in the chunk
                // upload.
                _iFileSize = fileInfo.Length;
                if (bNewMd5)
                {
                    // The date is part of the fuid source but is only read when the MD5 changed,
                    // so resuming an unchanged file on a later day keeps the old fuid.
                    var now = DateTime.Now;
                    string today = now.ToString("yyyy-MM-dd");
                    string sRawString = string.Format("HUYAPC_{0}_{1}_{2}_{3}_3", fileInfo.Name, fileInfo.Length.ToString(), sFileMd5, today); // 3 为上传版本号

                    // Encoding.Default follows the system code page, so the bytes hashed for a
                    // non-ASCII file name depend on that setting.
                    byte[] hashmd5 = alg.ComputeHash(Encoding.Default.GetBytes(sRawString));
                    _sFuid = _ByteArrayToHexString(hashmd5);
                }

                // Catches a failed hash of the source string that would leave _sFuid empty.
                if (_sFuid.Length <= 0)
                {
                    LogHelper.LogError("file fuid length <= 0");
                    ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kInitUploadInfo, -1, "", -1, "文件初始化失败");
                    return new Tuple<int, string>(0, "文件初始化失败");
                }
                Dictionary<string, string> vParamList = new Dictionary<string, string>();
                vParamList.Add("fname", fileInfo.Name);
                // Extension keeps its leading dot, so ".mp4" is sent as "mp4". A file with no
                // extension has an empty Extension, Substring(1) throws, and the outer catch
                // returns (0, "").
                vParamList.Add("fsuffix", fileInfo.Extension.Substring(1)); // 根据服务器要求，去掉文件后缀的前缀
                vParamList.Add("fsize", _iFileSize.ToString());
                vParamList.Add("fmd5", sFileMd5);
                // The fuid reaches the platform inside this JSON string; the same fuid is later
                // passed to ReqUploadInit and used as the file name of every chunk part.
                vParamList.Add("extendInfo", "{\"fuid\":\"" + _sFuid + "\",\"client\":115}"); // 根据服务器的要求没有\就无法正常解析这个字段

                // Platform init runs first because the zenterix server init needs the platform
                // vid; an empty vid stops here with an error message.
                Tuple<string, string> tuple = await ReqUploadInitMidPlatform(vParamList);
                var platformVid = tuple.Item1;
                var errMsg = tuple.Item2;
                if (!string.IsNullOrEmpty(platformVid))
                {
                    // The platform vid string is converted to a 64-bit number for the Wup request;
                    // a non-numeric vid throws and ends in the catch below with (0, "").
                    return await ReqUploadInit(System.Convert.ToInt64(platformVid), fileInfo.Name, _iFileSize, sFileMd5, _sFuid);
                }
                else
                {
                    // 请求中台平台上传初始化接口失败
                    ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kInitUploadInfo, -1, "", -1, (string.IsNullOrEmpty(errMsg) ? "网络请求失败": errMsg));
                    // An empty error text from the platform step is replaced with a generic
                    // network message, so the user always gets some text.
                    return new Tuple<int, string>(0, string.IsNullOrEmpty(errMsg) ? "网络请求失败": errMsg);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            // Reached only after an exception; the empty message leaves OnUploadInit and
            // OnUploadFinish with no text to show.
            return new Tuple<int, string>(0, "");
        }


        /// <summary>
        /// Asks the zenterix server, through the Wup packet channel, for the token that the
        /// platform HTTP endpoints take in their TOKEN header. Returns the token only when the
        /// transport reports iSuccess 0 and the decoded response has code 0; any other outcome,
        /// exceptions included, gives an empty string.
        /// </summary>
        async Task<string> ReqWithRetrievedToken()
        {
            try
            {
                var req = new RetrieveTokenReq();
                req.reqHeader = new VideoReqHeader();
                req.reqHeader.userId = new global::ZENTERIX.UserId();
                // Each identity field of the current user is copied into the request header so the
                // server can tie the token to that account.
                var userId = FXService.Instance.UserId();
                req.reqHeader.userId.iTokenType = userId.iTokenType;
                req.reqHeader.userId.lUid = userId.lUid;
                req.reqHeader.userId.sCookie = userId.sCookie;
                req.reqHeader.userId.sGuid = userId.sGuid;
                req.reqHeader.userId.sZenteRixUA = userId.sZenteRixUA;
                req.reqHeader.userId.sToken = userId.sToken;


                var reqPack = new TafReq();
                // The servant and function names pick the remote call; ReqUploadInit uses the same
                // servant with UploadInit.
                reqPack.reqPack = WupHelper.MakeupPacket(req, "ixraNiaUI", "retrieveToken");
                reqPack.lTimeoutTime = 5 * 1000;  // 5 seconds
                var rsp = await NetService.Instance.ReqAsync(reqPack);
                try
                {
                    // The transport uses 0 for success here, unlike the platform JSON, where
                    // success is 1.
                    if (rsp.iSuccess == 0 && rsp.rspPack != null)
                    {
                        var retrieveTokenRsp = WupHelper.PacketToResp<RetrieveTokenRsp>(rsp.rspPack);
                        if (retrieveTokenRsp == null)
                        {
                            LogHelper.LogError("rsp is null");
                            return "";
                        }

                        // A null respHeader makes this line throw, and the inner catch turns that
                        // into an empty token.
                        LogHelper.LogInfo(string.Format("rsp.code={0}, errMsg={1}, VideoRespHeader.code={2}, VideoRespHeader.msg={3}", retrieveTokenRsp.code, retrieveTokenRsp.errMsg, retrieveTokenRsp.respHeader.code, retrieveTokenRsp.respHeader.msg));

                        if (retrieveTokenRsp.code == 0)
                        {
                            return retrieveTokenRsp.token;
                        }
                    }
                    else
                    {
                        LogHelper.LogError(string.Format("retrieve token failed, iSuccess={0}, retCode={1}, eReqMode={2}", rsp.iSuccess, rsp.retCode, rsp.eReqMode.ToString()));
                    }
                }
                catch { }
            }
            catch { }

            return "";
        }


        /// <summary>
        /// Returns the platform vid and an error text, with an empty vid on any failure. _sToken is
        /// cleared first and set only when a token is retrieved, so a failed attempt leaves no
        /// token from an earlier run for the clip and cancel calls.
        /// </summary>
        async Task<Tuple<string, string>> ReqUploadInitMidPlatform(Dictionary<string, string> vParamList) // 调用中台平台的接口，得到平台 vid。
        {
            string platformVid = "";
            string errMsg = "";
            _sToken = "";

            try // 能从 zenterix server retrieveToken 到的情况下才走平台接口
            {

                string sToken = await ReqWithRetrievedToken();
                try
                {
                    if (!string.IsNullOrEmpty(sToken))
                    {
                        _sToken = sToken;
                        // Same base URL as the clip and cancel calls; only the path differs.
                        string sUrl = _sPlatformUploadUrl + "/upload/init";
                        string sPostResponse = "";
                        Dictionary<string, string> vHeaderList = new Dictionary<string, string>();
                        vHeaderList.Add("Accept", "application/json");
                        vHeaderList.Add("Content-Type", "application/x-www-form-urlencoded;charset=UTF-8");
                        vHeaderList.Add("APPID", kAppId);
                        vHeaderList.Add("TOKEN", _sToken);
                        vHeaderList.Add("VERSION", kApiVersion);
                        // Form keys and values are URL encoded when the request body is built.
                        if (!_PostRequest(sUrl, vParamList, vHeaderList, out sPostResponse))
                        {
                            LogHelper.LogError("PostRequest failed");
                            platformVid = "";
                            errMsg = "请求失败";
                        }
                        else
                        {
                            // Besides the vid, _HandleInitUploadResponse fills _iChunkSize and
                            // _vLeftUploadChunkList, which _DoUploadFile reads.
                            var tuple = _HandleInitUploadResponse(sPostResponse);
                            platformVid = tuple.Item1;
                            errMsg = tuple.Item2;

                            if (string.IsNullOrEmpty(platformVid))
                            {
                                try
                                {
                                    string sLogStr = "";
                                    // At most the first 100 characters are logged; a 250-character
                                    // body logs characters 0 to 99.
                                    if (sPostResponse.Length > 0)
                                    {
                                        int iLogLength = sPostResponse.Length > 100 ? 100 : sPostResponse.Length;
                                        sLogStr = sPostResponse.Substring(0, iLogLength);
                                    }
                                    LogHelper.LogError(string.Format("Mid platform init fail! fuid:{0}, response:{1}...", _sFuid, sLogStr));
                                }
                                catch { }

                            }
                        }
                    }
                    else
                    {
                        platformVid = "";
                        errMsg = "请求失败";
                    }
                }
                catch { }



            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return new Tuple<string, string>(platformVid, errMsg);
        }

        /// <summary>
        /// Parses the platform init JSON; the data block is read only when success parses as 1.
        /// _sPlatformVid and the pending chunk list are reset first, so values from an earlier
        /// attempt never survive into this one.
        /// </summary>
        Tuple<string, string> _HandleInitUploadResponse(string sResponse)  // 接下来上传时需要从这个初始化接口获取 vid，chunkSize，需要上传的 chunk fSeq 数组
        {
            _sPlatformVid = "";
            _vLeftUploadChunkList.Clear();
            string errMsg = "";
            try
            {
                JObject jResponse = (JObject)JsonConvert.DeserializeObject(sResponse);
                if (jResponse != null)
                {
                    int iSuccess = 0;
                    JToken success = jResponse.GetValue("success");
                    // A missing success key leaves iSuccess at 0, and a value that is not an
                    // integer is forced to 0 as well.
                    if (success != null && !int.TryParse(success.ToString(), out iSuccess))
                    {
                        iSuccess = 0;
                    }

                    if (iSuccess == 1)
                    {
                        JToken jToken = jResponse.GetValue("data");
                        _sPlatformVid = jToken?.SelectToken("$.vid")?.ToString();
                        // A missing chunkSize passes null to Convert.ToInt32, which gives 0; only
                        // a non-numeric value reaches this catch.
                        try { _iChunkSize = (int)System.Convert.ToInt32(jToken?.SelectToken("$.chunkSize")?.ToString()); }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                            return new Tuple<string, string>("", "服务器返回数据解析失败");
                        }

                        // A clip with status "1" is already on the platform and skipped; every
                        // other clip's fseq is queued. For example, clips with fseq 0, 1, 2 and
                        // statuses 1, 0, 0 give the list [1, 2]. An fseq that does not parse as
                        // int is dropped without notice.
                        JArray jArray = JArray.Parse(jToken.SelectToken("$.clips").ToString());
                        for (int i = 0; i < jArray.Count; i++)
                        {
                            if (jArray[i].SelectToken("$..status").ToString() == "1") continue;
                            string sTempfSeq = jArray[i].SelectToken("$..fseq").ToString();
                            int task = 0;
                            if (int.TryParse(sTempfSeq, out task))
                            {
                                _vLeftUploadChunkList.Add(task);
                            }
                        }
                    }

                    JToken errCode = jResponse.GetValue("errCode");
                    JToken errmsg = jResponse.GetValue("errMsg");
                    // Built for every parsed response, success included; the caller only shows it
                    // when the vid is empty. Missing keys leave empty parts, giving text such as
                    // "(err:)".
                    errMsg = string.Format("{0}(err:{1})", errmsg?.ToString(), errCode?.ToString());
                }
                else
                {
                    errMsg = "服务器返回数据解析失败";
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("FileUploader _HandleInitUploadResponse " + ex.Message.ToString());
            }

            return new Tuple<string, string>(_sPlatformVid, errMsg);
        }

        /// <summary>
        /// Registers the task with the zenterix server using the platform vid, file name, size, MD5
        /// and fuid. Item1 is 1 for code 0, which also stores the server vid in _sVid;
        /// kLocalErrorUserInBlacklist for code 10; kLocalErrorFileHasUploaded for code 7; otherwise
        /// 0 with the server or network message.
        /// </summary>
        async Task<Tuple<int, string>> ReqUploadInit(Int64 platformVid, string fName, Int64 fSize, string fmd5, string fuid, bool retry = false) // 调用 zenterix server 初始化视频上传任务接口
        {
            try
            {
                var req = new UploadInitReq();
                req.reqHeader = new VideoReqHeader();
                req.reqHeader.userId = new global::ZENTERIX.UserId();
                var userId = FXService.Instance.UserId();
                req.reqHeader.userId.iTokenType = userId.iTokenType;
                req.reqHeader.userId.lUid = userId.lUid;
                req.reqHeader.userId.sCookie = userId.sCookie;
                req.reqHeader.userId.sGuid = userId.sGuid;
                req.reqHeader.userId.sZenteRixUA = userId.sZenteRixUA;
                req.reqHeader.userId.sToken = userId.sToken;
                req.platformVid = platformVid;
                req.fName = fName;
                req.fSize = fSize;
                req.fmd5 = fmd5;
                req.fuid = fuid;
                req.client = 115;
                req.channel = "test";


                var reqPack = new TafReq();
                reqPack.reqPack = WupHelper.MakeupPacket(req, "ixraNiaUI", "UploadInit");
                reqPack.lTimeoutTime = 5 * 1000;  // 5 seconds
                var rsp = await NetService.Instance.ReqAsync(reqPack);
                try
                {
                    if (rsp.iSuccess == 0 && rsp.rspPack != null)
                    {
                        var uploadInitRsp = WupHelper.PacketToResp<UploadInitRsp>(rsp.rspPack);
                        // A response that fails to decode is retried once by calling again with
                        // retry set; the second failure is reported and returns a network error,
                        // so there is at most one retry.
                        if (uploadInitRsp == null)
                        {
                            if (!retry)
                                return await ReqUploadInit(platformVid, fName, fSize, fmd5, fuid, true);

                            LogHelper.LogError("rsp is null, retCode = " + rsp.retCode.ToString());

                            ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kReqUploadInit, rsp.retCode, rsp.ToString(), -1, "");

                            return new Tuple<int, string>(0, "网络请求错误, 请重试");
                        }

                        LogHelper.LogInfo(string.Format("rsp.code={0}, msg={1}, error={2}, yyuid={3}, vid={4}, fuid={5}, VideoRespHeader.code={6}, VideoRespHeader.msg={7}", uploadInitRsp.code, uploadInitRsp.msg, uploadInitRsp.error, uploadInitRsp.yyuid, uploadInitRsp.vid, uploadInitRsp.fuid, uploadInitRsp.respHeader.code, uploadInitRsp.respHeader.msg));

                        if (uploadInitRsp.code == 0)
                        {
                            // _sVid is the zenterix server id that OnUploadInit reports; the chunk
                            // and cancel calls use _sPlatformVid instead.
                            _sVid = uploadInitRsp.vid.ToString();
                            return new Tuple<int, string>(1, "");
                        }
                        else if (uploadInitRsp.code == 10)
                        {
                            // 用户处于秩序黑名单中，暂不可上传
                            ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kReqUploadInit, (int)uploadInitRsp.code, uploadInitRsp.msg, -1, "");
                            return new Tuple<int, string>(kLocalErrorUserInBlacklist, "您处于秩序黑名单，无法上传");
                        }
                        else if (uploadInitRsp.code == 7)
                        {
                            // 文件已经上传完成
                            ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kReqUploadInit, (int)uploadInitRsp.code, uploadInitRsp.msg, -1, "");
                            return new Tuple<int, string>(kLocalErrorFileHasUploaded, "文件已经上传完成");
                        }
                        else
                        {
                            // 消息弹窗直接显示 FX 返回的 msg 字段（不用方便今后在 FX 后台调整错误提示）
                            ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kReqUploadInit, (int)uploadInitRsp.code, uploadInitRsp.msg, -1, "");
                            return new Tuple<int, string>(0, uploadInitRsp.msg);
                        }
                    }
                    else
                    {
                        // 网络请求错误
                        LogHelper.LogError(string.Format("init upload failed, iSuccess={0}, retCode={1}, eReqMode={2}", rsp.iSuccess, rsp.retCode, rsp.eReqMode.ToString()));
                        return new Tuple<int, string>(0, "网络请求失败, 请重试");
                    }
                }
                catch { }

                // Reached only when the inner block throws, since each of its branches returns;
                // the packet is passed to NetService.Instance.Req without awaiting, and the method
                // ends with (0, "").
                NetService.Instance.Req(reqPack);
            }
            catch { }

            return new Tuple<int, string>(0, "");
        }

        /// <summary>
        /// Posts every pending chunk in list order and returns true only if the platform accepted
        /// each one. Relies on the fields set by a successful init: _iChunkSize,
        /// _vLeftUploadChunkList, _sPlatformVid, _sToken and _iFileSize. sErrMsg is set only for a
        /// rejected platform response; a stop, a local failure or an exception leaves it empty.
        /// </summary>
        bool _DoUploadFile(out string sErrMsg) // 第二步，上传文件
        {
            sErrMsg = "";

            bool bRet = false;
            FileStream fs = null;
            BinaryReader br = null;

            try
            {
                if (_uploadState != FileUploadState.fusUploading)
                    return bRet;

                if (!File.Exists(_sFilePath))
                {
                    LogHelper.LogError("File not exists");
                    ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kDoUploadFile, -1, "", -1, "File not exists");
                    return bRet;
                }

                if (_vLeftUploadChunkList.Count <= 0)
                {
                    LogHelper.LogInfo("No more chunk waiting to upload");
                    ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kDoUploadFile, -1, "", -1, "No more chunk waiting to upload");
                    // An empty pending list means the platform already holds every clip, so this
                    // counts as success.
                    return true;
                }

                HashAlgorithm alg = MD5.Create();
                fs = new FileStream(_sFilePath, FileMode.Open, FileAccess.Read);
                // One buffer of the platform chunk size is reused for every chunk, 10485760 bytes
                // with the default size.
                byte[] chunkBuffer = new byte[_iChunkSize];
                br = new BinaryReader(fs);

                // Must run before the loop: it sets _iUploadedSize from the chunks already on the
                // platform, and the progress percentage starts from that value.
                _InitUploadedFileSize();
                bRet = true;

                // 根据初始化视频任务返回的已经上传完成的 chunk fSeq 数组逐个上传剩下的文件 chunk
                for (int iLeftChunk = 0; iLeftChunk < _vLeftUploadChunkList.Count; iLeftChunk++)
                {
                    Array.Clear(chunkBuffer, 0, chunkBuffer.Length);  // 这是一个比较重要和优化的地方，每次用之前一定要重新清空 buf
                    // 必须指定每个 chunk 的 fSeq, 以支持视频任务暂停时实现断点续传
                    int iCurChunk = _vLeftUploadChunkList[iLeftChunk];
                    // Cast to 64 bits before multiplying, because for example fseq 205 with
                    // 10485760-byte chunks gives 2149580800, above int.MaxValue.
                    Int64 iOffset = (Int64)iCurChunk * _iChunkSize;

                    if (_uploadState != FileUploadState.fusUploading)
                    {
                        bRet = false;
                        break;
                    }

                    br.BaseStream.Seek(iOffset, SeekOrigin.Begin); // 文件指针移动到当前 chunk 的分片位置
                    // The last chunk usually reads fewer bytes than the buffer holds; the MD5 and
                    // the posted body use only the iChunkSize bytes actually read.
                    int iChunkSize = br.Read(chunkBuffer, 0, _iChunkSize);
                    byte[] chunkHashByte = alg.ComputeHash(chunkBuffer, 0, iChunkSize);
                    string sChunkMd5 = _ByteArrayToHexString(chunkHashByte);
                    if (sChunkMd5.Length <= 0)
                    {
                        bRet = false;
                        break;
                    }

                    Dictionary<string, string> vParamList = new Dictionary<string, string>();
                    vParamList.Add("vid", _sPlatformVid);
                    vParamList.Add("fseq", iCurChunk.ToString());
                    vParamList.Add("cmd5", sChunkMd5); // chunk 分片文件的 MD5

                    if (_uploadState != FileUploadState.fusUploading)
                    {
                        bRet = false;
                        break;
                    }

                    string sResponse = "";
                    string sUrl = _sPlatformUploadUrl + "/upload/clip";
                    // The bool result is not used; a failed post leaves sResponse empty, which
                    // either fails the null check below or throws into the catch, so bRet ends
                    // false in both cases.
                    _PostUploadFileChunkReqeust(sUrl, vParamList, chunkBuffer, iChunkSize, out sResponse);

                    // Checked after the post so a Stop during the request ends the loop before the
                    // response is parsed.
                    if (_uploadState != FileUploadState.fusUploading)
                    {
                        bRet = false;
                        break;
                    }

                    JObject jResponse = (JObject)JsonConvert.DeserializeObject(sResponse);
                    if (jResponse != null)
                    {
                        int iSuccess = 0;
                        JToken success = jResponse.GetValue("success");
                        if (success != null && !int.TryParse(success.ToString(), out iSuccess))
                        {
                            iSuccess = 0;
                        }

                        // A clip counts as accepted only when success is 1 and data.status is "1";
                        // anything else ends the whole loop with an error message.
                        if (iSuccess == 1)
                        {
                            JToken jToken = jResponse.GetValue("data");
                            string status = jToken?.SelectToken("$.status")?.ToString();
                            if (status != "1")
                            {
                                sErrMsg = string.Format("上传失败(status:{0})", status);
                                iSuccess = 0;

                                ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kDoUploadFile, -1, "", -1, sErrMsg);
                            }
                        }
                        else
                        {
                            JToken errCode = jResponse.GetValue("errCode");
                            JToken errmsg = jResponse.GetValue("errMsg");
                            sErrMsg = string.Format("{0}(err:{1})", errmsg?.ToString(), errCode?.ToString());

                            ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kDoUploadFile, -1, "", -1, sErrMsg);
                        }


                        if (iSuccess != 1)
                        {
                            bRet = false;
                            break;
                        }
                    }
                    else
                    {
                        bRet = false;
                        break;
                    }
                }

                // Closed and set to null here so the finally block does not close them a second
                // time; the finally covers the early returns and exceptions.
                br.Close();
                br = null;
                fs.Close();
                fs = null;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("FileUploader _DoUploadFile " + ex.Message.ToString());
                bRet = false;
            }
            finally
            {
                try
                {
                    if (br != null)
                        br.Close();
                    if (fs != null)
                        fs.Close();
                }
                catch { }
            }

            return bRet;
        }

        /// <summary>
        /// Derives _iUploadedSize from the pending list. The total chunk count is file size divided
        /// by chunk size, rounded up; each pending chunk counts as a full chunk except the last,
        /// which counts only the remainder. For example, 26214400 bytes with 10485760-byte chunks
        /// gives 3 chunks; pending [1, 2] leaves 10485760 + 5242880 = 15728640 bytes, so 10485760
        /// count as uploaded.
        /// </summary>
        void _InitUploadedFileSize()
        {
            long iTotalSize = _iFileSize / _iChunkSize;
            if (_iChunkSize * iTotalSize < _iFileSize)
                iTotalSize++;

            // All chunks pending means nothing is on the platform yet.
            if (iTotalSize == _vLeftUploadChunkList.Count)
            {
                _iUploadedSize = 0;
                return;
            }

            long iLeftSize = 0;
            for (int i = 0; i < _vLeftUploadChunkList.Count; i++)
            {
                int iLeftChunk = _vLeftUploadChunkList[i];
                if (iLeftChunk == iTotalSize - 1)
                {
                    iLeftSize += _iFileSize - (long)iLeftChunk * _iChunkSize;
                }
                else
                {
                    iLeftSize += _iChunkSize;
                }
            }

            _iUploadedSize = _iFileSize - iLeftSize;
        }

        /// <summary>
        /// Builds a multipart/form-data body in memory from the text fields and the chunk bytes,
        /// then writes it in 8192-byte pieces so Stop and progress can be checked between writes.
        /// Returns false when the chunk is empty, the state is not fusUploading, the upload is
        /// stopped during a write, or any step throws; sResponse holds the platform body only on
        /// success.
        /// </summary>
        bool _PostUploadFileChunkReqeust(string sUrl, Dictionary<string, string> vParamList, byte[] chunkBuffer, int iChunkSize, out string sResponse) // 上传视频文件分片接口
        {
            Stream stream = null;
            sResponse = "";

            try
            {
                if (iChunkSize <= 0)
                {
                    return false;
                }

                if (_uploadState != FileUploadState.fusUploading)
                {
                    return false;
                }

                DateTime dateTimeNow = DateTime.Now;

                // A new GUID in N format, 32 hex digits, for each request makes a clash between
                // the boundary and the chunk bytes unlikely.
                string sBoundary = string.Format("----------{0:N}", Guid.NewGuid());
                string sContentType = "multipart/form-data; boundary=" + sBoundary;
                MemoryStream memStream = new MemoryStream();
                bool bFirst = false;
                //the form data
                foreach (KeyValuePair<string, string> pair in vParamList)
                {
                    // Every part after the first is preceded by CRLF, and one more CRLF follows
                    // the last field, so each field part ends with a line break before the next
                    // boundary.
                    if (bFirst)
                    {
                        string sEndStr = "\r\n";
                        memStream.Write(Encoding.UTF8.GetBytes(sEndStr), 0, Encoding.UTF8.GetByteCount(sEndStr));
                    }
                    bFirst = true;

                    string sFormData = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}",
                        sBoundary, pair.Key, pair.Value);
                    memStream.Write(Encoding.UTF8.GetBytes(sFormData), 0, Encoding.UTF8.GetByteCount(sFormData));
                }

                if (vParamList.Count > 0)
                {
                    string sEndStr = "\r\n";
                    memStream.Write(Encoding.UTF8.GetBytes(sEndStr), 0, Encoding.UTF8.GetByteCount(sEndStr));
                }

                //the file data
                {
                    // The file part is named chunk and takes the fuid as its file name.
                    string sFileHeader = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n",
                        sBoundary, "chunk", _sFuid, "application/octet-stream");
                    memStream.Write(Encoding.UTF8.GetBytes(sFileHeader), 0, Encoding.UTF8.GetByteCount(sFileHeader));

                    memStream.Write(chunkBuffer, 0, iChunkSize);

                    //the form-data end boundary
                    string sEndBoundary = "\r\n--" + sBoundary + "--\r\n";
                    memStream.Write(Encoding.UTF8.GetBytes(sEndBoundary), 0, Encoding.UTF8.GetByteCount(sEndBoundary));
                }

                // The whole body is copied into one array so its exact length is known before the
                // request is opened.
                memStream.Position = 0;
                byte[] tempBuffer = new byte[memStream.Length];
                memStream.Read(tempBuffer, 0, tempBuffer.Length);
                memStream.Close();

                HttpWebRequest httpWebReq = (HttpWebRequest)WebRequest.Create(sUrl);
                httpWebReq.Method = "POST";
                httpWebReq.Headers.Add("Accept", "application/json");
                httpWebReq.Headers.Add("APPID", kAppId);
                httpWebReq.Headers.Add("TOKEN", _sToken);
                httpWebReq.Headers.Add("VERSION", kApiVersion);
                httpWebReq.ContentType = sContentType;
                // With write buffering off, HttpWebRequest needs ContentLength set before
                // GetRequestStream, which happens below; the bytes then go out as they are
                // written.
                httpWebReq.AllowWriteStreamBuffering = false;
                httpWebReq.Timeout = 200 * 1000; // 200 seconds

                long length = tempBuffer.Length;
                httpWebReq.ContentLength = length;

                stream = httpWebReq.GetRequestStream();
                if (stream == null)
                {
                    return false;
                }

                long iTotalWriteLen = 0;
                int dataCountPerWrite = 8192;   //每次写的数据大小

                int iTempTotalSize = 0;
                bool bSentProgress = false;

                while (iTotalWriteLen < length)
                {
                    // Shrinks the last write to what is left; a 20000-byte body is written as
                    // 8192, 8192 and 3616 bytes.
                    if (iTotalWriteLen + dataCountPerWrite > length)
                    {
                        //如果剩下的数据不够一次写的大小
                        dataCountPerWrite = (int)(length - iTotalWriteLen);
                    }

                    stream.Write(tempBuffer, (int)iTotalWriteLen, dataCountPerWrite);
                    iTotalWriteLen += dataCountPerWrite;
                    iTempTotalSize += dataCountPerWrite;

                    // Checked after every write, so a Stop ends the chunk within one 8192-byte
                    // write.
                    if (_uploadState != FileUploadState.fusUploading)
                    {
                        stream.Close();
                        stream = null;
                        return false;
                    }

                    TimeSpan ts = DateTime.Now - dateTimeNow;
                    double dNowTime = ts.TotalSeconds;
                    if (dNowTime > 0.5) // 上传进度每0.5秒通知一次
                    {
                        // Scales body bytes written to chunk payload bytes, so the multipart
                        // headers do not count toward progress. Progress is (uploaded so far +
                        // payload sent) * 100 / file size; with 10485760 bytes uploaded, half of a
                        // 10485760-byte chunk sent and a 26214400-byte file, (10485760 + 5242880)
                        // * 100 / 26214400 = 60.
                        double dCurSize = iTotalWriteLen * ((double)iChunkSize / length);
                        int nProgress = (int)((_iUploadedSize + (int)dCurSize) * 100 / _iFileSize);
                        // Speed is the body bytes written since the last report divided by the
                        // seconds since then, in bytes per second.
                        int nSpeed = (int)(iTempTotalSize / dNowTime);

                        _iCallback?.OnUploadProgress(_sFilePath, nProgress, nSpeed);

                        dateTimeNow = DateTime.Now;
                        iTempTotalSize = 0;
                        bSentProgress = true;
                    }
                }

                // Added once the body is fully written, before the server answers, so the next
                // chunk's progress starts from this total.
                _iUploadedSize += iChunkSize;
                stream.Close();
                stream = null;

                // GetResponse throws for an HTTP error status, which ends in the catch and returns
                // false.
                WebResponse webRespon = httpWebReq.GetResponse();
                if (webRespon == null)
                {
                    return false;
                }
                Stream s = webRespon.GetResponseStream();
                if (s == null)
                {
                    return false;
                }
                StreamReader streamReader = new StreamReader(s);
                if (streamReader == null)
                {
                    return false;
                }

                sResponse = streamReader.ReadToEnd();
                s.Close();
                streamReader.Close();

                // If no report went out during the write loop, for example when a chunk was
                // written in under 0.5 seconds, one progress update is sent after the response so
                // the display still moves.
                if (!bSentProgress && _uploadState == FileUploadState.fusUploading)
                {
                    TimeSpan ts = DateTime.Now - dateTimeNow;
                    double dNowTime = ts.TotalSeconds;
                    if (dNowTime > 0) // 这时已经写完了，进度在这里更新，因为发现某些机器通过写请求流的方式来检查网速变化太慢经常突然变成100%
                    {
                        double dCurSize = iTotalWriteLen * ((double)iChunkSize / length);
                        int nProgress = (int)((_iUploadedSize + (int)dCurSize) * 100 / _iFileSize);
                        int nSpeed = (int)(iTempTotalSize / dNowTime);

                        _iCallback?.OnUploadProgress(_sFilePath, nProgress, nSpeed);
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    if (stream != null)
                        stream.Close();
                }
                catch { }

                LogHelper.LogError("FileUploader _PostUploadFileChunkReqeust " + ex.Message.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cancels the upload on the platform by vid. The result is true when success is 1 with
        /// data.status "1", or when errCode is 1000034. When the post itself fails, it returns
        /// false with an empty errMsg.
        /// </summary>
        public bool DeleteUploadFile(out string errMsg)  // 删除视频
        {
            if (string.IsNullOrEmpty(_sPlatformVid)) 
            {
                // 由于中台点取消上传按钮时并没有办法简单地立即停止正在发起的网络请求
                // 这里编译下业务逻辑，即当 vid 为空时当前就相当于取消上传成功
                errMsg = "视频ID为空";
                return true;
            }

            errMsg = "";
            int iSuccess = 0;
            Dictionary<string, string> vParamList = new Dictionary<string, string>();
            vParamList.Add("vid", _sPlatformVid);

            string sPostResponse = "";
            string sUrl = _sPlatformUploadUrl + "/upload/cancel";
            Dictionary<string, string> vHeaderList = new Dictionary<string, string>();
            vHeaderList.Add("Accept", "application/json");
            vHeaderList.Add("Content-Type", "application/x-www-form-urlencoded;charset=UTF-8");
            vHeaderList.Add("APPID", kAppId);
            vHeaderList.Add("TOKEN", _sToken);
            vHeaderList.Add("VERSION", kApiVersion);
            if (_PostRequest(sUrl, vParamList, vHeaderList, out sPostResponse))
            {
                try
                {
                    JObject jResponse = (JObject)JsonConvert.DeserializeObject(sPostResponse);
                    if (jResponse != null)
                    {
                        JToken success = jResponse.GetValue("success");
                        // A missing success key leaves iSuccess at 0 and leads to the error
                        // branch; a non-integer value also sets a parse error text, which that
                        // branch then replaces.
                        if (success != null && !int.TryParse(success.ToString(), out iSuccess))
                        {
                            errMsg = "网络请求错误";
                            iSuccess = 0;
                        }

                        if (iSuccess == 1)
                        {
                            JToken jToken = jResponse.GetValue("data");
                            string status = jToken?.SelectToken("$.status")?.ToString();
                            if (status != "1")
                            {
                                errMsg = string.Format("取消失败(status:{0})", status);
                                iSuccess = 0;
                            }
                        }
                        else
                        {
                            JToken errCode = jResponse.GetValue("errCode");
                            JToken errmsg = jResponse.GetValue("errMsg");
                            errMsg = string.Format("{0}(err:{1})", errmsg?.ToString(), errCode?.ToString());

                            if (errCode?.ToString() == "1000034") //  1000034，视频已经被删除，或者未经上传完成
                            {
                                iSuccess = 1;
                            }
                        }
                    }
                    else
                    {
                        errMsg = "网络请求数据解析失败";
                        iSuccess = 0;
                    }
                }
                catch (Exception)
                {
                }
            }

            bool bRet = iSuccess == 1;

            // Failures log the fuid and up to 100 characters of the response, the same way the
            // init call does.
            if (!bRet)
            {
                try
                {
                    string sLogStr = "";
                    if (sPostResponse.Length > 0)
                    {
                        int iLogLength = sPostResponse.Length > 100 ? 100 : sPostResponse.Length;
                        sLogStr = sPostResponse.Substring(0, iLogLength);
                    }
                    LogHelper.LogError(string.Format("VideoMgr DeleteUploadFile fail! fuid:{0}, response:{1}...", _sFuid, sLogStr));
                }
                catch { }

            }

            return bRet;
        }

        /// <summary>
        /// Sends a form POST with a 10-second timeout and reads the whole response as a string.
        /// Returns false, with sResponse empty, when the request stream or the response fails; the
        /// headers are applied exactly as given in the dictionary.
        /// </summary>
        bool _PostRequest(string sUrl, Dictionary<string, string> vParamList, Dictionary<string, string> vHeaderList, out string sResponse)
        {
            sResponse = "";
            StringBuilder builder = new StringBuilder();
            int i = 0;
            foreach (var item in vParamList)
            {
                if (i > 0)
                    builder.Append("&");
                // For example, fname "a b.mp4" and fsize 10 give fname=a+b.mp4&fsize=10, since
                // WebUtility.UrlEncode turns a space into a plus sign.
                builder.AppendFormat("{0}={1}", WebUtility.UrlEncode(item.Key), WebUtility.UrlEncode(item.Value));
                i++;
            }
            byte[] data = Encoding.UTF8.GetBytes(builder.ToString());

            HttpWebRequest httpWebReq = (HttpWebRequest)WebRequest.Create(sUrl);

            httpWebReq.Method = "POST";
            foreach (var item in vHeaderList)
            {
                httpWebReq.Headers.Add(item.Key, item.Value);
            }
            httpWebReq.AllowWriteStreamBuffering = false;
            httpWebReq.Timeout = 10 * 1000; // 10 seconds

            long length = data.Length;
            httpWebReq.ContentLength = length;


            Stream stream = null;

            try
            {
                stream = httpWebReq.GetRequestStream();
                if (stream == null)
                {
                    LogHelper.LogError("post stream is null");
                    return false;
                }

                stream.Write(data, 0, data.Length);
                stream.Close();
                stream = null;

                WebResponse webRespon = httpWebReq.GetResponse();
                if (webRespon == null)
                {
                    LogHelper.LogError("webRespon is null");
                    return false;
                }
                Stream s = webRespon.GetResponseStream();
                if (s == null)
                {
                    LogHelper.LogError("s is null");
                    return false;
                }
                StreamReader streamReader = new StreamReader(s);
                if (streamReader == null)
                {
                    LogHelper.LogError("streamReader is null");
                    return false;
                }

                sResponse = streamReader.ReadToEnd();
                s.Close();
                streamReader.Close();
            }
            catch (Exception ex)
            {
                try
                {
                    if (stream != null)
                        stream.Close();
                }
                catch { }

                LogHelper.LogError("FileUploader _PostRequest " + ex.Message.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns each byte into two lowercase hex digits, so a 16-byte MD5 gives 32 characters. A
        /// null array throws and yields an empty string, which the callers treat as a hash failure.
        /// </summary>
        string _ByteArrayToHexString(byte[] data)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    sb.Append(data[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception)
            {
            }

            return "";
        }

        /// <summary>
        /// Base for the init, clip and cancel endpoints; the constructor replaces it in the dev
        /// environment.
        /// </summary>
        private string _sPlatformUploadUrl = "https://video-upload.example";
        private static string kAppId = "YOUR_APP_ID";
        private static string kApiVersion = "20190617";

        private IFileUploaderUploadProgressCallback _iCallback;
        private string _sFilePath = "";
        /// <summary>
        /// Only a default: _HandleInitUploadResponse overwrites it with the platform's chunkSize,
        /// and the chunk offsets and uploaded-size math use that value.
        /// </summary>
        private int _iChunkSize = (10 * 1024 * 1024);     // 单个视频文件分片为 10M 大小
        private long _iFileSize;
        /// <summary>
        /// Set by _InitUploadedFileSize and increased after each chunk body is written.
        /// </summary>
        private long _iUploadedSize; // 已经上传了的 chunk 文件字节数
        /// <summary>
        /// Built from file name, size, MD5 and date, and kept across init calls while the MD5 stays
        /// the same.
        /// </summary>
        private string _sFuid = "";
        private string _sToken = "";
        /// <summary>
        /// Server task id from ReqUploadInit, reported through OnUploadInit; the clip and cancel
        /// endpoints take _sPlatformVid instead.
        /// </summary>
        private string _sVid = "";
        private string _sPlatformVid = "";
        private string _sFileMd5 = "";
        /// <summary>
        /// Filled by _HandleInitUploadResponse with fseq numbers not yet on the platform;
        /// _DoUploadFile walks it in order and never removes entries.
        /// </summary>
        private List<int> _vLeftUploadChunkList = new List<int>();
        /// <summary>
        /// Only GetUploadState and ChangeUploadState take this lock; the other methods read and
        /// write _uploadState directly.
        /// </summary>
        private object _lockObj = new object();
        /// <summary>
        /// Starts as waiting; StartUpload moves it to fusUploading and Stop to fusStop.
        /// </summary>
        private FileUploadState _uploadState = FileUploadState.fusWaitingForUpload;
    }
}
