/*
 * Sends the video manager's server calls and turns the JSON or packed responses into list items,
 * flags and messages for callbacks. HTTP calls are either multipart form POSTs or plain GETs:
 * _RequestData registers a RequestThreadParam, runs it on a thread-pool thread and passes the
 * response text to that request's callback. Video list pages go through NetService as TafReq
 * packets instead, and are kept per status and class type in VideoListInfo caches guarded by
 * _objVideoListLock. The first list response starts a background channel fetch that fills the two
 * channel maps under _objChannelListLock; GetChannelList and the item converters read those maps.
 * The constructor must run first: it picks test or production hosts and creates the cache entries
 * that _GetCacheVideoListInfo hands out.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using BelvaTra;
using BelvaTra.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Wup;

namespace Zenterix.VideoManagerWindow.Model
{
    public class VideoNetService
    {
        /// <summary>
        /// Holds one HTTP request's settings, its cancel flag and its completion callback, and also
        /// performs the request itself. _RequestData keeps it in _vHttpClientMap under iReqestId
        /// from the moment it is queued until the worker thread finishes, then removes it just
        /// before the callback runs.
        /// </summary>
        private class RequestThreadParam
        {
            /// <summary>
            /// Assigned by _RequestData from _GetRequestId before the work item is queued, and used
            /// as the key in _vHttpClientMap and as the first callback argument.
            /// </summary>
            public int iReqestId { get; set; }
            /// <summary>
            /// Polled between the steps of PostRequest and again by the worker in _RequestData;
            /// once it is true the request returns "" early and NetCallbackAction is never invoked.
            /// </summary>
            public bool bIsCancel { get; set; }

            /// <summary>
            /// POST is the default; in this service only FetchThirdPartyAccountConfig clears it so
            /// that _RequestData calls GetRequest instead.
            /// </summary>
            public bool bIsPostMethod { get; set; } = true;
            public string sUrl { get; set; }
            public Dictionary<string, string> vParamList {get; set;}
            /// <summary>
            /// When non-empty, PostRequest appends one file part under this form field name, using
            /// sFileName and fileDataBuffer. Callers set it last, after the buffer has been filled,
            /// so a failed file read leaves it "" and the request goes out without a file part.
            /// </summary>
            public string sFileDataParamKey { get; set; } = "";
            public string sFileName { get; set; } = "";
            /// <summary>
            /// Must hold the whole file whenever sFileDataParamKey is non-empty, because
            /// PostRequest writes it in one call with its full length.
            /// </summary>
            public byte[] fileDataBuffer = null;

            
            /// <summary>
            /// Gets the request id and the response body. The body is "" after any failure, a
            /// non-2xx status or a cancel, which is why every callback here checks Length &gt; 0
            /// before parsing.
            /// </summary>
            public Action<int, string> NetCallbackAction { get; set; }

            /// <summary>
            /// When greater than zero it replaces PostRequest's default timeout, in milliseconds;
            /// GetRequest does not read it and always uses 4000 ms.
            /// </summary>
            public int iCustomTimeOutMillionSeconds { get; set; }



            /// <summary>
            /// Sends a GET to sUrl and returns the whole body as text. Any null object on the way,
            /// any exception, or a status outside 200-299 gives "". A non-HTTP URL makes the
            /// as-cast yield null, and HttpWebRequest throws WebException for 4xx and 5xx statuses,
            /// which the catch turns into "".
            /// </summary>
            public string GetRequest()
            {
                string sRetString = "";
                try
                {
                    HttpWebRequest httpWebRequestc = WebRequest.Create(sUrl) as HttpWebRequest;
                    if(httpWebRequestc == null)
                    {
                        return sRetString;
                    }
                    httpWebRequestc.AllowWriteStreamBuffering = false;
                    // Fixed 4-second timeout for GET; iCustomTimeOutMillionSeconds is not applied
                    // here.
                    httpWebRequestc.Timeout = 4000;
                    httpWebRequestc.Method = "GET";

                    HttpWebResponse hwrc = httpWebRequestc.GetResponse() as HttpWebResponse;
                    if(hwrc == null)
                    {
                        return sRetString;
                    }
                    Stream sr = hwrc.GetResponseStream();
                    if(sr == null)
                    {
                        return sRetString;
                    }
                    StreamReader objReader = new StreamReader(sr);
                    if(objReader == null)
                    {
                        return sRetString;
                    }
                    // The whole body is read into memory before the status check, so a large body
                    // is read even when it is then thrown away.
                    sRetString = objReader.ReadToEnd();
                    sr.Close();
                    objReader.Close();
                    // Integer division by 100 groups the status codes by their first digit: 204 /
                    // 100 = 2 keeps the body, 304 / 100 = 3 clears it.
                    if ((int)hwrc.StatusCode / 100 != 2)
                    {
                        sRetString = "";
                    }
                }
                catch (Exception ex)
                {
                    
                }
                return sRetString;
            }

            /// <summary>
            /// Builds the whole multipart/form-data body in a MemoryStream, copies it into a byte
            /// array, writes it to the request stream in 8 KB chunks, then reads the response as
            /// text. It returns "" on cancel, on any exception and for non-2xx statuses. bIsCancel
            /// is checked before building the body, between text parts, before sending, after each
            /// chunk and before reading the response.
            /// </summary>
            public string PostRequest()
            {
                string sRetString = "";
                // A request cancelled before it starts builds nothing and returns "" at once.
                if(bIsCancel)
                {
                    return sRetString;
                }

                // The boundary is ten dashes followed by a GUID in "N" format (32 hex digits), so
                // a fresh boundary is made for every request and is unlikely to occur inside a
                // field value.
                string bodyBoundary = string.Format("----------{0:N}", Guid.NewGuid());
                // The same boundary value must appear in the Content-Type header and in every part
                // delimiter, or the server cannot split the body.
                string ContentType = "multipart/form-data; boundary=" +bodyBoundary;

                // Everything is built in memory first so the exact byte length is known before
                // ContentLength is set on the request.
                Stream postDataStream = new MemoryStream();

                // Marks whether a part has already been written: CRLF goes before every part
                // except the first, so consecutive parts are joined as CRLF plus "--" plus the
                // boundary.
                bool bIsPutParamItem = false;

                if(vParamList != null)
                {
                    foreach (KeyValuePair<string, string> postParam in vParamList)
                    {
                        if(bIsPutParamItem)
                        {
                            postDataStream.Write(Encoding.UTF8.GetBytes("\r\n"), 0, Encoding.UTF8.GetByteCount("\r\n"));
                        }
                        bIsPutParamItem = true;
                        // Each text part is a delimiter line, a Content-Disposition header naming
                        // the field, a blank line, then the value written raw as UTF-8. A null
                        // value formats as an empty string.
                        string sItemString = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}", 
                             bodyBoundary, postParam.Key, postParam.Value);

                        // GetBytes and GetByteCount both use UTF-8, so the count matches the bytes
                        // even when the value contains multi-byte characters.
                        postDataStream.Write(Encoding.UTF8.GetBytes(sItemString), 0, Encoding.UTF8.GetByteCount(sItemString));
                        // A cancel between fields stops building the body and drops what was
                        // written so far.
                        if (bIsCancel)
                        {
                            postDataStream.Close();
                            return sRetString;
                        }
                    }
                }

                // The file part comes after all text fields; the CRLF separator is added only when
                // at least one text field came before it.
                if(sFileDataParamKey.Length > 0)
                {
                    if(vParamList.Count > 0)
                    {
                        postDataStream.Write(Encoding.UTF8.GetBytes("\r\n"), 0, Encoding.UTF8.GetByteCount("\r\n"));
                    }
                    // File part headers carry the field name, the file name and a fixed
                    // application/octet-stream type; the raw file bytes follow the blank line with
                    // no encoding.
                    string sFileItemString = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n", 
                         bodyBoundary, sFileDataParamKey, sFileName , "application/octet-stream");

                    postDataStream.Write(Encoding.UTF8.GetBytes(sFileItemString), 0, Encoding.UTF8.GetByteCount(sFileItemString));
                    // The buffer is written in one call with its full length, so fileDataBuffer
                    // must be non-null here.
                    postDataStream.Write(fileDataBuffer, 0, fileDataBuffer.Length);
                }

                // The closing delimiter is "--boundary--". Its leading CRLF ends the last part's
                // content. Example with one field a=1: --B CRLF, Content-Disposition: form-data;
                // name="a", CRLF CRLF, 1, CRLF --B-- CRLF.
                string endBoundary = "\r\n--" + bodyBoundary + "--\r\n";
                postDataStream.Write(Encoding.UTF8.GetBytes(endBoundary), 0, Encoding.UTF8.GetByteCount(endBoundary));

                // The last cancel check before any network activity; after this point a cancel is
                // only seen between chunks.
                if (bIsCancel)
                {
                    return sRetString;
                }
                // Rewinds the MemoryStream, which is positioned at its end after writing; without
                // this Read would copy zero bytes into the buffer.
                postDataStream.Position = 0;

                // Buffer sized to the full body length; the body is held twice in memory until the
                // MemoryStream is closed.
                byte[] buffer = new byte[postDataStream.Length];

                postDataStream.Read(buffer, 0, buffer.Length);
                postDataStream.Close();

                // WebRequest.Create is cast with "as", so a non-HTTP URL gives null and the next
                // line throws outside the try block; _RequestData's worker catch absorbs it and no
                // callback runs.
                HttpWebRequest httpWebRequest = WebRequest.Create(sUrl) as HttpWebRequest;
                httpWebRequest.Method = "POST";
                httpWebRequest.AllowWriteStreamBuffering = false;
                // Timeout selection: a positive custom value wins, otherwise 200000 ms (200 s)
                // when a file part is attached, otherwise 10000 ms. Example: UpdateCarouselList
                // sets 20000, so its request waits 20 s; StopPlayCarousel sets nothing and sends
                // no file, so it waits 10 s.
                if(iCustomTimeOutMillionSeconds>0)
                {
                    httpWebRequest.Timeout = iCustomTimeOutMillionSeconds;
                }
                else if(sFileDataParamKey.Length>0)
                {
                    httpWebRequest.Timeout = 200000;
                }
                else
                {
                    httpWebRequest.Timeout = 10000;
                }

                // The content type carries the boundary created above so the server can split the
                // parts.
                httpWebRequest.ContentType = ContentType;
                long length = buffer.Length;
                // With AllowWriteStreamBuffering turned off, HttpWebRequest needs the length
                // before the body is written, so ContentLength must equal the number of bytes
                // written below.
                httpWebRequest.ContentLength = length;
                Stream newStream = null;
                try
                {
                    // Opening the request stream connects to the server; connection and timeout
                    // errors land in the catch below and the result stays "".
                    newStream = httpWebRequest.GetRequestStream();
                    if (newStream == null)
                    {
                        return sRetString;
                    }
                    if (bIsCancel)
                    {
                        return sRetString;
                    }

                    // Writes in 8192-byte chunks and shrinks the last one to what is left.
                    // Example: a 20000-byte body goes out as 8192, 8192 and 3616 bytes. The cancel
                    // flag is checked after every chunk.
                    int writeCount = 0;
                    int unitCount = 1024 * 8;
                    while (writeCount < length)
                    {
                        if (writeCount + unitCount > length)
                        {
                            unitCount = (int)(length - writeCount);
                        }
                        newStream.Write(buffer, writeCount, unitCount);
                        writeCount += unitCount;
                        if (bIsCancel)
                        {
                            newStream.Close();
                            newStream = null;
                            return sRetString;
                        }
                    }
                    // The request stream is closed and set to null so that the catch block below
                    // does not close it a second time.
                    newStream.Close();
                    newStream = null;

                    if (bIsCancel)
                    {
                        return sRetString;
                    }
                    // GetResponse throws WebException for 4xx and 5xx statuses and for timeouts;
                    // the catch turns all of them into "".
                    HttpWebResponse hwr = httpWebRequest.GetResponse() as HttpWebResponse;
                    if(hwr == null)
                    {
                        return sRetString;
                    }
                    Stream srNew = hwr.GetResponseStream();
                    if(srNew == null)
                    {
                        return sRetString;
                    }
                    StreamReader objReaderNew = new StreamReader(srNew); 
                    if(objReaderNew == null)
                    {
                        return sRetString;
                    }
                    if (bIsCancel)
                    {
                        return sRetString;
                    }
                    // The body is read in full before the status check, like in GetRequest.
                    sRetString = objReaderNew.ReadToEnd();
                    srNew.Close();
                    objReaderNew.Close();
                    // Same first-digit status check as GetRequest: only 2xx responses keep their
                    // body.
                    if ((int)hwr.StatusCode / 100 != 2)
                    {
                        sRetString = "";
                    }
                }
                catch (Exception ex)
                {
                   
                    // On any failure the request stream is closed if it is still open; a failure
                    // while closing is ignored, so the method still returns "".
                    try
                    {
                        if(newStream != null)
                        {
                            newStream.Close();
                        }
                    }
                    catch
                    {
                        
                    }
                }
                // "" means failure, a non-2xx status or a cancel; callers cannot tell these cases
                // apart.
                return sRetString;
            }
        }

        /// <summary>
        /// Set to true only by _HandleFetchThirdPartyAccountCfgResponse after a full, successful
        /// parse; it is never reset back to false in this class.
        /// </summary>
        public bool bHasFetchThirdPartyAccountConfig = false;

        /// <summary>
        /// Bundles what UploadThirdAuthAccountScript reads: which fields the platform accepts, the
        /// bound account, and the script values. The method dereferences all three fields without
        /// null checks.
        /// </summary>
        public class ThirdAuthAccountScriptInfo
        {
            public ThirdPartyAccountConfig configInfo=null;
            public RALVAZA.ThirdAuthBindInfo accountInfo = null;
            public VideoNetService.ManuScriptInfo scriptInfo=null;
        }

        /// <summary>
        /// One catalog choice for a platform, built from one key/value pair of catConfig: the key
        /// becomes sId and the value becomes sCatalogName.
        /// </summary>
        public class ThirdPartyAccountEditCatalogInfo
        {
            public string sId = "";
            public string sCatalogName = ""; 
        }

        /// <summary>
        /// Each flag is true only when the matching editConfig value is the string "1".
        /// UploadThirdAuthAccountScript sends a script field only when its flag is true and its
        /// value is non-empty.
        /// </summary>
        public class ThirdPartyAccountConfig
        {
            public bool bShowCover { get; set; } = false;
            public bool bShowTitile { get; set; } = false;
            public bool bShowDesc { get; set; } = false;
            public bool bShowTags { get; set; } = false;
            public bool bShowCatalog { get; set; } = false;
            /// <summary>
            /// Filled only when bShowCatalog is true; GetConfigObjByJsonItem returns null for the
            /// whole config if the catalog flag is set but catConfig is absent or not an object.
            /// </summary>
            public List<ThirdPartyAccountEditCatalogInfo> vCatalogList = new List<ThirdPartyAccountEditCatalogInfo>();
        }

        /// <summary>
        /// GETs the third-party edit configuration, which _HandleFetchThirdPartyAccountCfgResponse
        /// parses into dicThirdPartyAccountCfg. The callback gets true only when that parse
        /// succeeds; on failure the first 100 characters of the response are logged. The callback
        /// runs on a thread-pool thread.
        /// </summary>
        public void FetchThirdPartyAccountConfig(Action<bool> actCallback)
        {
           
            RequestThreadParam threadParam = new RequestThreadParam();
            // No login parameters are added: this is the only request here that goes out as a GET,
            // and GetRequest sends no body.
            threadParam.sUrl = _sThirdPartyAccountDomainUrl + "/config/get_edit_config";
            threadParam.bIsPostMethod = false;
            threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
            {
                bool bSuccess = false;
                // An empty response, meaning a network failure or non-2xx status, skips parsing
                // and reports false.
                if (sResponse.Length > 0)
                {
                  
                    bSuccess = _HandleFetchThirdPartyAccountCfgResponse(sResponse);
                     
                }
                if (!bSuccess)
                {
                    try
                    {
                        string sTempResponse = "";
                        if (sResponse.Length > 0)
                        {
                            // Log text is capped at 100 characters: a 250-character body logs
                            // characters 0 to 99, a 40-character body logs all 40.
                            int iMinLength = sResponse.Length> 100 ? 100 : sResponse.Length;
                            sTempResponse = sResponse.Substring(0, iMinLength);
                        }
                        
                        LogHelper.LogError(string.Format("VideoMgr FetchThirdPartyAccountConfig fail!. response:{0}", 
                           sTempResponse));
                    }
                    catch
                    {
                        
                    }
                    
                }

                // The callback gets only the success flag; the parsed data is read from
                // dicThirdPartyAccountCfg.
                actCallback?.Invoke(bSuccess);
            };
            // Returns at once; the result arrives later through actCallback.
            _RequestData(threadParam);
        }

       
        
        /// <summary>
        /// Posts one script to a third-party distribution endpoint as multipart form data, with
        /// login fields, account fields, video ids and only the optional fields the platform's
        /// config allows, plus an optional cover file. The callback gets success (code 200), the
        /// server's message text and the same editInfo object, so the caller can match the answer
        /// to its request.
        /// </summary>
        public void UploadThirdAuthAccountScript(string sVid, string sLocalKey, string sZenterixScriptTitle, ThirdAuthAccountScriptInfo editInfo, Action<bool, string, object> actCallback)
        {

            try
            {
                // A null editInfo returns without invoking actCallback at all.
                if(editInfo == null)
                {
                    return;
                }
                // Uses the default POST method with no custom timeout, so PostRequest uses 200 s
                // when a cover is attached and 10 s otherwise.
                RequestThreadParam reqThreadParam = new RequestThreadParam();
                reqThreadParam.sUrl = _sThirdPartyAccountDomainUrl + "/distribute/upload";
               
                Dictionary<string, string> postParam = new Dictionary<string, string>();
                // Login fields go in first; Dictionary.Add throws on a repeated key, and none of
                // the keys added below matches the three login keys.
                _AddLoginParams(postParam);

                // The numeric platform type is sent as its ToString text.
                postParam.Add("platform", editInfo.accountInfo.openType.ToString());
                postParam.Add("openId", editInfo.accountInfo.openid);
                postParam.Add("accountName", editInfo.accountInfo.username);
                postParam.Add("vid", sVid);
                postParam.Add("localKey", sLocalKey);
                postParam.Add("vidTitle", sZenterixScriptTitle);

                // Gating example: with bShowTitile true and sTitle "", no "title" field is sent at
                // all; with bShowTitile false the title is dropped even when it is set.
                if (editInfo.configInfo.bShowTitile && editInfo.scriptInfo.sTitle.Length>0)
                {
                     postParam.Add("title", editInfo.scriptInfo.sTitle);
                }
                if (editInfo.configInfo.bShowDesc && editInfo.scriptInfo.sDescription.Length > 0)
                {
                    postParam.Add("desc", editInfo.scriptInfo.sDescription);
                }
                if (editInfo.configInfo.bShowCatalog && editInfo.scriptInfo.sChannelId.Length > 0)
                {
                    postParam.Add("cat", editInfo.scriptInfo.sChannelId);
                }
                if (editInfo.configInfo.bShowTags && editInfo.scriptInfo.sLabels.Length > 0)
                {
                    postParam.Add("tags", editInfo.scriptInfo.sLabels);
                }

                // The cover is attached only when the platform shows covers, a path is given and
                // the file exists at call time.
                if (editInfo.configInfo.bShowCover &&  editInfo.scriptInfo.sCoverPath.Length > 0 && File.Exists(editInfo.scriptInfo.sCoverPath))
                {
                    try
                    {
                        FileInfo fileInfoM = new FileInfo(editInfo.scriptInfo.sCoverPath);
                        reqThreadParam.sFileName = fileInfoM.Name;
                        // The whole cover file is read into memory on the calling thread before
                        // the request is queued.
                        FileStream filestream = new FileStream(editInfo.scriptInfo.sCoverPath,
                           FileMode.Open, FileAccess.Read);
                        reqThreadParam.fileDataBuffer = new byte[fileInfoM.Length];
                        new BinaryReader(filestream).Read(reqThreadParam.fileDataBuffer, 0, (int)fileInfoM.Length);
                        // The field key is set last, so if opening or reading the file throws,
                        // sFileDataParamKey stays "" and PostRequest sends no file part.
                        reqThreadParam.sFileDataParamKey = "video_cover";
                    }
                    catch (Exception ex)
                    {
                    }
                }
               
              
                reqThreadParam.vParamList = postParam;
                // Runs on a thread-pool thread after the POST finishes.
                reqThreadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    bool bSuccess = false;
                    // Becomes false when the body parses to something other than a JSON object,
                    // such as an array; such a failure is then not logged. A body that fails to
                    // parse throws, leaves this true and is logged.
                    bool bIsResponseObject = true;
                    string sTempResponse = "";
                    if (sResponse.Length > 0)
                    {
                        try
                        {
                            // JsonConvert.DeserializeObject returns a JObject only for a JSON
                            // object body; for other JSON values the as-cast gives null.
                            JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                            if (allObject == null)
                            {
                                bIsResponseObject = false;
                            }
                            else
                            {
                                string sTempData = "";
                                // -5002 survives only when "code" is absent; a present but
                                // non-numeric code becomes 0, because int.TryParse sets its output
                                // to 0 on failure.
                                int iResCode = -5002;
                                if (_GetJsonElementDataString(allObject, "code", ref sTempData))
                                {
                                    // "code" may be a JSON number or a numeric string; both
                                    // ToString to digits that TryParse accepts.
                                    int.TryParse(sTempData, out iResCode);
                                }
                                if (_GetJsonElementDataString(allObject, "message", ref sTempData))
                                {
                                    sTempResponse = sTempData;
                                }
                                // This distribution service reports success as code 200, while the
                                // main-domain calls in this class check for code 1.
                                bSuccess = (iResCode == 200);
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Failures are logged with the first 100 characters of the response; empty
                    // responses log an empty string.
                    if (!bSuccess && bIsResponseObject)
                    {
                        try
                        {
                            string sTemp = "";
                            if (sResponse.Length > 0)
                            {
                                int iMinLength = sResponse.Length > 100 ? 100 : sResponse.Length;
                                sTemp = sResponse.Substring(0, iMinLength);
                            }

                            LogHelper.LogError(string.Format("VideoMgr UploadThirdAuthAccountScript fail!. response:{0}",
                               sTemp));
                        }
                        catch
                        {

                        }

                    }

                    // The message text is passed on for both success and failure; it is "" when
                    // "message" is absent.
                    actCallback?.Invoke(bSuccess, sTempResponse, editInfo);
                };
                // Returns at once; the thread-pool worker runs the POST and then the callback.
                _RequestData(reqThreadParam);

            }
            catch (Exception ex)
            {
            }

        }
       

        /// <summary>
        /// Posts the login fields to the distribution service and passes the parsed publish history
        /// to the callback. The list is null when the response was empty; when parsing was
        /// attempted it is a collection that may hold the groups added before a failure.
        /// </summary>
        public void FetchHistoryPublishList(
          Action<bool,  object> actCallback)
        {
            try
            {
                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                _AddLoginParams(sReqParams);

                RequestThreadParam threadParamSix = new RequestThreadParam();
                // Same host as the other third-party calls; only login fields are sent as form
                // data.
                threadParamSix.sUrl = _sThirdPartyAccountDomainUrl + "/distribute/get_user_vedios_status";
                threadParamSix.vParamList = sReqParams;
                // On success resultList holds one group per history entry, each with its
                // per-platform publish rows.
                threadParamSix.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    bool bSuccess = false;

                    // Stays null unless the handler is called, because only the handler creates
                    // the collection.
                    ObservableCollection< VideoManagerMainViewModel.HistoryPublishItem > resultList =null;
                    if (sResponse.Length > 0)
                    {
                        // The handler creates a new collection through the ref parameter before
                        // parsing, so a failed parse still passes a non-null collection.
                        bSuccess= _HandleFetchHistoryPublishListResponse(sResponse, ref resultList);
                    }
                    if (!bSuccess)
                    {
                        try
                        {
                            string sTemp = "";
                            if (sResponse.Length > 0)
                            {
                                int iMinLength = sResponse.Length> 100 ? 100 : sResponse.Length;
                                sTemp = sResponse.Substring(0, iMinLength);
                            }

                            LogHelper.LogError(string.Format("VideoMgr FetchHistoryPublishList fail!. response:{0}",
                               sTemp));
                        }
                        catch
                        {

                        }

                    }

                    // The collection is created on a thread-pool thread; a UI-bound
                    // ObservableCollection would have to be used on the UI thread by the caller.
                    actCallback?.Invoke(bSuccess,  resultList);
                };
                _RequestData(threadParamSix);

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Parses the history response: the top-level code must be 200 and "data" must be an array.
        /// Each object element becomes a HistoryPublishItem with title, time and a nested list of
        /// per-platform rows. Non-object elements are skipped. Any exception returns false, and the
        /// groups added before it stay in resultList.
        /// </summary>
        private bool _HandleFetchHistoryPublishListResponse( string sResponse, ref ObservableCollection< VideoManagerMainViewModel.HistoryPublishItem> resultList)
        {

            // Created before parsing so the caller always gets a non-null collection from this
            // method, even on failure.
            resultList =  new ObservableCollection<VideoManagerMainViewModel.HistoryPublishItem>();
             try
             {
                 JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                 if (allObject == null)
                 {
                     return false;
                }
                 string sDataString = "";
                 if (!_GetJsonElementDataString(allObject, "code", ref sDataString))
                 {
                     return false;
                 }
                 int iResCode = -5002;
                 if (!int.TryParse(sDataString, out iResCode))
                 {
                     return false;
                 }
                 if (iResCode != 200)
                 {
                     return false;
                 }

                 // "data" is turned back into text by _GetJsonElementDataString and parsed again;
                 // when it is not an array, JArray.Parse throws and the method returns false.
                 if (!_GetJsonElementDataString(allObject, "data", ref sDataString))
                 {
                     return false;
                 }

                 // JArray.Parse throws rather than returning null, so invalid data ends in the
                 // catch.
                 JArray dataArry = JArray.Parse(sDataString);
                 if (dataArry == null)
                 {
                     return false;
                 }
                 for (int i = 0; i < dataArry.Count; ++i)
                {
                    // Elements that are not objects, such as bare strings or numbers, are skipped
                    // without affecting the result.
                    JObject itemObject = dataArry[i] as JObject;
                    if (itemObject == null)
                    {
                        
                        continue;
                    }
                    VideoManagerMainViewModel.HistoryPublishItem itemGroup = new VideoManagerMainViewModel.HistoryPublishItem();
                    // sDataString is reused for every field; _GetJsonElementDataString resets it
                    // to "" on each call, so an absent field never keeps the previous field's
                    // text.
                    if (_GetJsonElementDataString(itemObject, "title", ref sDataString))
                    {
                        itemGroup.sTitle = sDataString;
                    }
                    // Only the first history "time" value in each group is converted.
                    if (_GetJsonElementDataString(itemObject, "time", ref sDataString))
                    {
                        // "time" is in milliseconds; integer division turns it into whole seconds
                        // and drops the rest, so 1500 ms becomes 1 s.
                        long lTime = 0;
                        long.TryParse(sDataString, out lTime);
                        lTime /= 1000;
                        // An unparseable time leaves lTime at 0, which gives the Unix epoch
                        // converted to local time.
                        itemGroup.dtEditTime= TimeZoneInfo.ConvertTime((new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(lTime)), TimeZoneInfo.Local);
                    }
                    // "list" holds the per-platform publish rows of this group; its text is parsed
                    // as a separate array.
                    if (_GetJsonElementDataString(itemObject, "list", ref sDataString))
                    {
                        // A "list" value that is not an array makes JArray.Parse throw, which ends
                        // the whole parse with false.
                        JArray itemArry = JArray.Parse(sDataString);
                        if (dataArry == null)
                        {
                            break;
                        }
                        // Non-object rows are skipped, like the outer elements.
                        for (int j = 0; j < itemArry.Count; ++j)
                        {
                            JObject itemItemObject = itemArry[j] as JObject;
                            if (itemItemObject == null)
                            {
                                continue;
                            }
                            VideoManagerMainViewModel.ThirdAuthHistoryPublishItem itemItem = new VideoManagerMainViewModel.ThirdAuthHistoryPublishItem();
                            if (_GetJsonElementDataString(itemItemObject, "platformDesc", ref sDataString))
                            {
                                itemItem.sPlatformShowName = sDataString;
                            }
                            if (_GetJsonElementDataString(itemItemObject, "accountName", ref sDataString))
                            {
                                itemItem.sAccountName = sDataString;
                            }
                            if (_GetJsonElementDataString(itemItemObject, "videoTitle", ref sDataString))
                            {
                                itemItem.sTitle = sDataString;
                            }
                            
                            if (_GetJsonElementDataString(itemItemObject, "statusDesc", ref sDataString))
                            {
                                itemItem.sReason = sDataString;
                            }
                            // An empty status reason is replaced with a single slash placeholder.
                            if (itemItem.sReason.Length <= 0)
                            {
                                itemItem.sReason = "/";
                            }
                            // iStatus is stored for every numeric value; a non-numeric status
                            // becomes 0 through TryParse and gets the label for 0.
                            if (_GetJsonElementDataString(itemItemObject, "status", ref sDataString))
                            {
                                int iStatus = 0;
                                int.TryParse(sDataString, out iStatus);
                                itemItem.iStatus = iStatus;
                                // Codes 0 to 4 and -1 each get a fixed status label; any other
                                // code leaves sStatus at its default value while iStatus still
                                // holds the number.
                                switch (iStatus)
                                {
                                    case 0:
                                        {
                                            itemItem.sStatus = "已提交";
                                            break;
                                        }
                                    case 1:
                                        {
                                            itemItem.sStatus = "正在上传";
                                            break;
                                        }
                                    case 2:
                                        {
                                            itemItem.sStatus = "上传成功";
                                            break;
                                        }
                                    case 3:
                                        {
                                            itemItem.sStatus = "失败重传";
                                            break;
                                        }
                                    case 4:
                                        {
                                            itemItem.sStatus = "上传失败";
                                            break;
                                        }
                                    case -1:
                                        {
                                            itemItem.sStatus = "已删除";
                                            break;
                                        }

                                }
                            }
                            
                            // Rows are added to the group in server order.
                            itemGroup.vThirdAuthPlatformPublishList.Add(itemItem);
                        }
                    }
                    // The group is added even when it has no rows or no "list" field.
                    resultList.Add(itemGroup);
                }
                 // True means the code was 200 and the whole data array was walked, even if every
                 // element was skipped.
                 return true;
             }
             catch
             {

             }
            return false;
        }
     
        /// <summary>
        /// Parses the third-party config response: the code must be 200 and "data" must be an array
        /// of objects with a numeric "platform" and an "editConfig". It clears
        /// dicThirdPartyAccountCfg and refills it with one ThirdPartyAccountConfig per platform,
        /// and sets bHasFetchThirdPartyAccountConfig. Any exception returns false.
        /// </summary>
        private bool _HandleFetchThirdPartyAccountCfgResponse(string sResponse)
        {
            try
            {
                JObject allObject= JsonConvert.DeserializeObject(sResponse) as JObject;
                if (allObject == null)
                {
                    return false;
                }
                string sDataString = "";
                // A missing or non-200 code returns before the dictionary is cleared, so the
                // previous config stays in place.
                if (!_GetJsonElementDataString(allObject, "code", ref sDataString))
                {
                    return false;
                }
                int iResCode = -5002;
                if (!int.TryParse(sDataString, out iResCode))
                {
                    return false;
                }
                if (iResCode != 200)
                {
                    return false;
                }

                // A response without "data" also leaves the old config untouched.
                if (!_GetJsonElementDataString(allObject, "data", ref sDataString))
                {
                    return false;
                }
                // Cleared before the new data is parsed, so an exception during parsing leaves the
                // dictionary empty or partly filled while the method reports false.
                dicThirdPartyAccountCfg.Clear();
                // JArray.Parse throws when "data" is not an array; the catch returns false with
                // the dictionary already cleared.
                JArray dataArry = JArray.Parse(sDataString);
                for (int i = 0; i < dataArry.Count; ++i)
                {
                    int iPlatform = -1;
                    JObject itemObject = dataArry[i] as JObject;
                    if(itemObject == null)
                    {
                        continue;
                    }
                    // Items without a "platform" field are skipped; items whose platform is not an
                    // integer are also skipped.
                    if (_GetJsonElementDataString(itemObject, "platform", ref sDataString))
                    {
                        if (!int.TryParse(sDataString, out iPlatform))
                        {
                            continue;
                        }
                        // A null config, meaning no usable editConfig or a catalog flag without
                        // catConfig, drops this platform from the dictionary.
                        ThirdPartyAccountConfig cfgObj = GetConfigObjByJsonItem(itemObject);
                        if(cfgObj == null)
                        {
                            continue;
                        }

                        // When two items name the same platform, the first one is kept and later
                        // ones are ignored.
                        if (!dicThirdPartyAccountCfg.ContainsKey(iPlatform))
                        {
                          
                            dicThirdPartyAccountCfg.Add(iPlatform, cfgObj);
                        }
                            
                    }
                }
                // Set only after the whole array was walked without an exception.
                bHasFetchThirdPartyAccountConfig = true;

                return true;
            }
            catch
            {

            }
            return false;
        }
        /// <summary>
        /// Platform number to its edit config. It is refilled on the thread-pool thread that
        /// handles the config response and read by callers that choose which script fields to show
        /// and send.
        /// </summary>
        public Dictionary<int, ThirdPartyAccountConfig> dicThirdPartyAccountCfg = new Dictionary<int, ThirdPartyAccountConfig>();

        /// <summary>
        /// Builds a ThirdPartyAccountConfig from one config item. "editConfig" must be a nested
        /// JSON object; its cover, title, desc, tags and cat values turn their flags on only when
        /// they equal "1". When the catalog flag is on, "catConfig" must be an object of id-to-name
        /// pairs, otherwise null is returned. Null is also returned for a null item, a missing or
        /// non-object editConfig, or any exception.
        /// </summary>
        ThirdPartyAccountConfig GetConfigObjByJsonItem(JObject jsonItem)
        {
            if(jsonItem == null)
            {
                return null;
            }
         
                try
                {
                    string sTempString = "";
                    // editConfig comes back as JSON text from _GetJsonElementDataString and is
                    // parsed again as its own object.
                    if (_GetJsonElementDataString(jsonItem, "editConfig", ref sTempString))
                    {
                        JObject value = JsonConvert.DeserializeObject(sTempString) as JObject;
                        if (value != null)
                        {
                            ThirdPartyAccountConfig itemObj = new ThirdPartyAccountConfig();
                            // A flag stays false when its key is absent; numeric 1 and string "1"
                            // both produce the text "1".
                            if (_GetJsonElementDataString(value, "cover", ref sTempString))
                            {
                                itemObj.bShowCover = (sTempString == "1");
                            }
                            if (_GetJsonElementDataString(value, "title", ref sTempString))
                            {
                                itemObj.bShowTitile = (sTempString == "1");
                            }
                            if (_GetJsonElementDataString(value, "desc", ref sTempString))
                            {
                                itemObj.bShowDesc = (sTempString == "1");
                            }
                            if (_GetJsonElementDataString(value, "tags", ref sTempString))
                            {
                                itemObj.bShowTags = (sTempString == "1");
                            }
                            if (_GetJsonElementDataString(value, "cat", ref sTempString))
                            {
                                itemObj.bShowCatalog = (sTempString == "1");
                            }
                            
                            // Catalog entries are read only when the catalog flag is on; when it
                            // is off, catConfig is ignored even if present.
                            if (itemObj.bShowCatalog)
                            {

                            // catConfig is a sibling of editConfig on the item itself, not nested
                            // inside editConfig.
                            if (_GetJsonElementDataString(jsonItem, "catConfig", ref sTempString))
                            {
                                    JObject catValue = JsonConvert.DeserializeObject(sTempString) as JObject;
                                    if (catValue == null)
                                    {
                                        return null;
                                    }
                                    // ToObject turns each pair into strings. Example: a catConfig
                                    // of {"12":"Games"} becomes one entry with sId "12" and
                                    // sCatalogName "Games". A nested object as a value makes
                                    // ToObject throw, and the method returns null.
                                    var dicCat = catValue.ToObject<Dictionary<string, string>>();
                                   
                                    foreach(var catItem in dicCat)
                                    {
                                        ThirdPartyAccountEditCatalogInfo item = new ThirdPartyAccountEditCatalogInfo();
                                        item.sId = catItem.Key;
                                        item.sCatalogName = catItem.Value;
                                        itemObj.vCatalogList.Add(item);
                                    }

                            }
                            else
                            {
                                return null;
                            }
                            }

                            // Reached only when editConfig parsed and, if catalogs are shown,
                            // catConfig parsed too.
                            return itemObj;
                        }
                    }

                   
                }
                catch(Exception ex)
                {

                }
            
            return null;
        }


        /// <summary>
        /// Returns the next request id, wrapping at kIdMaxCount: with kIdMaxCount 100000, the id
        /// after 99999 is 0. The first id issued is 1.
        /// </summary>
        private int _GetRequestId()
        {
            // The increment is locked so that concurrent callers on different threads each advance
            // the counter once.
            lock (_reqIdObj)
            {
                // The modulo keeps ids in the range 0 to 99999.
                _iReqId = (_iReqId + 1) % VideoNetService.kIdMaxCount;
            }
            // The id is returned after the lock is released.
            return _iReqId;

        }

        /// <summary>
        /// Runs one HttpWebRequest-based request asynchronously. It stores the param in
        /// _vHttpClientMap under a new id, queues a thread-pool work item that calls PostRequest or
        /// GetRequest, removes the entry, and invokes NetCallbackAction unless bIsCancel is set. A
        /// null param returns without doing anything.
        /// </summary>
        private void _RequestData(RequestThreadParam threadParam)
        {
            try
            {
                if (threadParam == null)
                {
                    return;
                }

                // The id is taken before the map lock; the map is keyed by it.
                int iRequestId=_GetRequestId();
                // Dictionary.Add throws if the id is still in the map, for example after 100000
                // newer requests wrap the counter while an old one is still pending. The outer
                // catch logs it and the request is never sent.
                lock (_vHttpClientMap)
                {
                    threadParam.iReqestId = iRequestId;
                    _vHttpClientMap.Add(iRequestId, threadParam);
                }
                // The param is passed as the work item's state object and cast back inside, so the
                // lambda does not depend on the local variable.
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    try
                    {
                        RequestThreadParam pThreadParam = obj as RequestThreadParam;

                        if (pThreadParam == null)
                        {
                            return;
                        }
                        string sResponse = "";
                        // A request cancelled before a worker picks it up sends nothing and keeps
                        // sResponse at "".
                        if (!pThreadParam.bIsCancel)
                        {
                            if (pThreadParam.bIsPostMethod)
                            {
                                sResponse= pThreadParam.PostRequest();
                            }
                            else
                            {
                                sResponse= pThreadParam.GetRequest();

                            }
                        }
                        // The entry is removed before the callback runs, so the map holds only
                        // requests whose network work has not finished.
                        lock (_vHttpClientMap)
                        {
                            if (_vHttpClientMap.ContainsKey(pThreadParam.iReqestId))
                            {
                                _vHttpClientMap.Remove(pThreadParam.iReqestId);
                            }
                        }
                        // Cancelled requests never call back, so the caller gets no empty-response
                        // failure for them.
                        if (pThreadParam.bIsCancel)
                        {
                            return;
                        }
                        // The callback runs on the thread-pool thread; exceptions it throws are
                        // caught by the surrounding catch and dropped.
                        pThreadParam.NetCallbackAction?.Invoke(pThreadParam.iReqestId, sResponse);
                    }
                    catch (Exception ex)
                    {
                    }
                }, threadParam
                );

            }
            catch (Exception ex)
            {
                // Only failures to register or queue the work item are logged here; errors inside
                // the worker are not.
                BelvaTra.LogHelper.LogError("VideoNetService _RequestData " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Asks the main service whether the user may use the carousel. The callback gets true only
        /// when the response is a JSON object whose "code" text is "1"; an empty or unparsable
        /// response gives false. It runs on a thread-pool thread.
        /// </summary>
        public void CheckUserCarouselAuth(Action<bool> actCallback)
        {
            try
            {
                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                // The "r" field selects the server route; every main-domain call in this class
                // posts to the same host and differs in this value and its extra fields.
                sReqParams.Add("r", "newclientapi/checkUserAuth");
                _AddLoginParams(sReqParams);
                RequestThreadParam threadParam = new RequestThreadParam();
                // No custom timeout, so PostRequest uses its 10-second default.
                threadParam.sUrl =_sDomainUrl;
                threadParam.vParamList = sReqParams;

                threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    try
                    {
                       
                        bool bAuth = false;

                        if (sResponse.Length > 0)
                        {
                            string sdataResult = "";
                            JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                            // The check works on the text of "code", so a JSON number 1 and a
                            // string "1" both count as success.
                            if (allObject != null &&  _GetJsonElementDataString(allObject, "code", ref sdataResult) && sdataResult == "1")
                            {
                                bAuth = true;
                            }
                        }
                        // The full response text is logged here, not the first-100-character form
                        // used by the failure logs elsewhere.
                        LogHelper.LogInfo("CheckUserCarouselAuth:"+sResponse);

                        // The callback is invoked even after a failed request, with false.
                        actCallback?.Invoke(bAuth);
                    }
                    catch (Exception ex)
                    {
                    }
                };
                // The log line below is written right after queueing, before the request has run.
                this._RequestData(threadParam);
                BelvaTra.LogHelper.LogInfo(string.Format("CheckUserCarouselAuth Send"));
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Adds one video to the carousel list. An empty or null vId returns without invoking the
        /// callback. Success requires code "1"; the callback also gets a message: the fixed failure
        /// label by default, the server's non-empty "msg" on failure, or the fixed success label.
        /// </summary>
        public void VideoAddToCarouselList(string vId, Action<bool, string> actCallback)
        {
            try
            {
                // This early return skips actCallback entirely, so a caller waiting on it gets no
                // answer.
                if (string.IsNullOrEmpty(vId))
                {
                    return;
                }
                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                sReqParams.Add("r", "newclientapi/addVideoToPlayList");
                sReqParams.Add("vid", vId);
                _AddLoginParams(sReqParams);
                RequestThreadParam threadParam = new RequestThreadParam();
                threadParam.sUrl = _sDomainUrl;
                threadParam.vParamList = sReqParams;

                threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    try
                    {

                        bool bAuth = false;
                        // The default failure label also covers an empty response, when no server
                        // message is available.
                        string sError = "操作失败";

                        if (sResponse.Length > 0)
                        {
                            string sdataResult = "";
                            JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                            // When the body is not a JSON object, allObject is null and this
                            // condition fails without throwing.
                            if (allObject != null && _GetJsonElementDataString(allObject, "code", ref sdataResult) && sdataResult == "1")
                            {
                                bAuth = true;
                            }
                            // Failure path: a server message replaces the label only when it is
                            // non-empty.
                            if(!bAuth)
                            {
                                // With allObject null, _GetJsonElementDataString returns false, so
                                // the default failure label is kept.
                                if(_GetJsonElementDataString(allObject, "msg", ref sdataResult))
                                {
                                    if(sdataResult != "")
                                    {
                                        sError = sdataResult;
                                    }
                                    
                                }
                            }
                            else
                            {
                                sError = "操作成功";
                            }
                        }
                        LogHelper.LogInfo("VideoAddToCarouselList"+sResponse);

                        actCallback?.Invoke(bAuth, sError);
                    }
                    catch (Exception ex)
                    {
                    }
                };
                this._RequestData(threadParam);
                BelvaTra.LogHelper.LogInfo(string.Format("VideoAddToCarouselList Send,VId:{0}",vId));
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Replaces the carousel list with the ids in vIds, a single string sent as the "vids"
        /// field, formatted by the caller. A null vIds returns without invoking the callback; "" is
        /// still sent. Messages follow the same pattern as VideoAddToCarouselList, except that the
        /// server message is appended to a failure prefix.
        /// </summary>
        public void UpdateCarouselList(string vIds, Action<bool, string> actCallback)
        {
            try
            {
                // Only null is rejected here; an empty string is a valid request.
                if(vIds == null)
                {
                    return;
                }
                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                sReqParams.Add("r", "newclientapi/updatePlayList");
                // The whole id list travels as one form field.
                sReqParams.Add("vids", vIds);
                _AddLoginParams(sReqParams);
                RequestThreadParam threadParam = new RequestThreadParam();
                // A 20-second timeout replaces PostRequest's 10-second default.
                threadParam.iCustomTimeOutMillionSeconds = 20000;
                threadParam.sUrl = _sDomainUrl;
                threadParam.vParamList = sReqParams;

                threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    try
                    {

                        bool bAuth = false;
                        string sError = "操作失败";

                        if (sResponse.Length > 0)
                        {
                            string sdataResult = "";
                            JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                            if (allObject != null && _GetJsonElementDataString(allObject, "code", ref sdataResult) && sdataResult == "1")
                            {
                                bAuth = true;
                            }
                            if (!bAuth)
                            {
                                if (_GetJsonElementDataString(allObject, "msg", ref sdataResult))
                                {
                                    // The failure message is the fixed prefix followed by the
                                    // server's "msg", even when "msg" is empty.
                                    sError = "操作失败：" + sdataResult;
                                }
                            }
                            else
                            {
                                sError = "操作成功";
                            }
                        }
                        LogHelper.LogInfo("UpdateCarouselList"+sResponse);

                        actCallback?.Invoke(bAuth, sError);
                    }
                    catch (Exception ex)
                    {
                    }
                };
                this._RequestData(threadParam);
                BelvaTra.LogHelper.LogInfo(string.Format("UpdateCarouselList Send"));
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Sets the carousel title and its auto-change flag on the server with a 30-second timeout.
        /// The callback gets success (code "1") and a message built like UpdateCarouselList's.
        /// Exceptions are logged both inside the callback and around queueing.
        /// </summary>
        public void SetCarouselTitle(int autoChangeTitle, string title, Action<bool, string> actCallback)
        {
            try
            {
                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                sReqParams.Add("r", "newclientapi/ChangeLiveInfo");
                sReqParams.Add("title", title);
                // The int flag is sent as its decimal text; no range check is done here, unlike
                // StartPlayCarousel.
                sReqParams.Add("auto_change_title", autoChangeTitle.ToString());
                _AddLoginParams(sReqParams);
                RequestThreadParam threadParam = new RequestThreadParam();
                // 30 seconds replaces PostRequest's 10-second default.
                threadParam.iCustomTimeOutMillionSeconds = 30000;
                threadParam.sUrl = _sDomainUrl;
                threadParam.vParamList = sReqParams;

                threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    try
                    {

                        bool bSetSuccess = false;
                        string sError = "操作失败";

                        if (sResponse.Length > 0)
                        {
                            string sDataResult = "";
                            JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                            
                            if (allObject != null && _GetJsonElementDataString(allObject, "code", ref sDataResult) && sDataResult == "1")
                            {
                                bSetSuccess = true;
                            }
                            if (!bSetSuccess)
                            {
                                if (_GetJsonElementDataString(allObject, "msg", ref sDataResult))
                                {
                                    sError = "操作失败：" + sDataResult;
                                }
                            }
                            else
                            {
                                sError = "操作成功";
                            }
                        }
                        LogHelper.LogInfo("SetCarouselTitle:" + sResponse);

                        actCallback?.Invoke(bSetSuccess, sError);
                    }
                    catch (Exception ex)
                    {
                       
                        LogHelper.LogError("VideoNetService SetCarouselTitle NetCallbackAction " + ex.Message.ToString());
                    }
                };
                this._RequestData(threadParam);
                BelvaTra.LogHelper.LogInfo(string.Format("SetCarouselTitle Send, autoSwitchTitle:{0}, title={1}",autoChangeTitle,title));
            }
            catch (Exception ex)
            {
                BelvaTra.LogHelper.LogError("VideoNetService SetCarouselTitle " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Sets whether the carousel uses each video's cover, sending useVideoCover as
        /// "autoSwitchCover". StartPlayCarousel sends the same setting under "auto_switch_cover",
        /// so the key name depends on the route.
        /// </summary>
        public void SetCarouselCover(int useVideoCover, Action<bool, string> actCallback)
        {
            try
            {
                
                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                sReqParams.Add("r", "newclientapi/changeBroadcastSetting");
                // The int value is sent as its decimal text, unchecked.
                sReqParams.Add("autoSwitchCover", useVideoCover.ToString());
                _AddLoginParams(sReqParams);
                RequestThreadParam threadParam = new RequestThreadParam();
                threadParam.iCustomTimeOutMillionSeconds = 30000;
                threadParam.sUrl = _sDomainUrl;
                threadParam.vParamList = sReqParams;

                threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    try
                    {

                        bool bSetSuccess = false;
                        string sError = "操作失败";

                        if (sResponse.Length > 0)
                        {
                            string sdataResult = "";
                            JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                            if (allObject != null && _GetJsonElementDataString(allObject, "code", ref sdataResult) && sdataResult == "1")
                            {
                                bSetSuccess = true;
                            }
                            if (!bSetSuccess)
                            {
                                if (_GetJsonElementDataString(allObject, "msg", ref sdataResult))
                                {
                                    sError = "操作失败：" + sdataResult;
                                }
                            }
                            else
                            {
                                sError = "操作成功";
                            }
                        }
                        LogHelper.LogInfo("SetCarouselCover:"+sResponse);

                        actCallback?.Invoke(bSetSuccess, sError);
                    }
                    catch (Exception ex)
                    {
                       
                        LogHelper.LogError("VideoNetService SetCarouselCover NetCallbackAction " + ex.Message.ToString());
                    }
                };
                this._RequestData(threadParam);
                BelvaTra.LogHelper.LogInfo(string.Format("SetCarouselCover Send, autoSwitchCover:{0}",
                    useVideoCover));
            }
            catch (Exception ex)
            {
				BelvaTra.LogHelper.LogError("VideoNetService SetCarouselCover " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Starts carousel playback with a title, title mode and cover mode, 30-second timeout.
        /// autoChangeTitle must be 0 or 1, and with 0 a non-empty title is required. Examples:
        /// (title "", 1) is sent; (title "", 0) is rejected; (title "x", 2) is rejected.
        /// </summary>
        public void StartPlayCarousel(
            string title, int autoChangeTitle, int useVideoCover,
            Action<bool, string> actCallback)
        {
            try
            {
                // Validation fails before any request is built; useVideoCover is not checked.
                if ((autoChangeTitle == 0 && string.IsNullOrEmpty(title)) || (autoChangeTitle != 0 && autoChangeTitle != 1))
                {
                    // On rejection the callback runs synchronously on the caller's thread, while
                    // normal results arrive on a thread-pool thread.
                    actCallback?.Invoke(false, "操作失败：标题设置错误");
                    return;
                }

                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                sReqParams.Add("r", "newclientapi/beginLive");
                sReqParams.Add("title", title);
                // With autoChangeTitle 1 the title may be empty or null; a null value is written
                // as an empty field by string.Format in PostRequest.
                sReqParams.Add("auto_change_title", autoChangeTitle.ToString());
                sReqParams.Add("auto_switch_cover", useVideoCover.ToString());

                _AddLoginParams(sReqParams);
                RequestThreadParam threadParam = new RequestThreadParam();
                threadParam.iCustomTimeOutMillionSeconds = 30000;
                threadParam.sUrl = _sDomainUrl;
                threadParam.vParamList = sReqParams;

                threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    try
                    {

                        bool bSetSuccess = false;
                        string sError = "操作失败";

                        if (sResponse.Length > 0)
                        {
                            string sdataResult = "";
                            JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                            if (allObject != null && _GetJsonElementDataString(allObject, "code", ref sdataResult) && sdataResult == "1")
                            {
                                bSetSuccess = true;
                            }
                            if (!bSetSuccess)
                            {
                                if (_GetJsonElementDataString(allObject, "msg", ref sdataResult))
                                {
                                    sError = "操作失败：" + sdataResult;
                                }
                            }
                            else
                            {
                                sError = "操作成功";
                            }
                        }

                        LogHelper.LogInfo("StartPalyCarousel:" + sResponse);

                        actCallback?.Invoke(bSetSuccess, sError);
                       
                    }
                    catch (Exception ex)
                    {
                    }
                };
                this._RequestData(threadParam);
                BelvaTra.LogHelper.LogInfo(string.Format("StartPalyCarousel Send,title:{0},autoChangeTitle:{1}",
                    title,autoChangeTitle));
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Stops carousel playback. Only the route and login fields are sent, with the 10-second
        /// default timeout; result handling matches the other carousel calls.
        /// </summary>
        public void StopPlayCarousel(Action<bool, string> actCallback)
        {
            try
            {
                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                sReqParams.Add("r", "newclientapi/endLive");
                _AddLoginParams(sReqParams);
                RequestThreadParam threadParam = new RequestThreadParam();
                threadParam.sUrl = _sDomainUrl;
                threadParam.vParamList = sReqParams;

                threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    try
                    {

                        bool bSetSuccess = false;
                        string sError = "操作失败";

                        if (sResponse.Length > 0)
                        {
                            string sdataResult = "";
                            JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                            if (allObject != null && _GetJsonElementDataString(allObject, "code", ref sdataResult) && sdataResult == "1")
                            {
                                bSetSuccess = true;
                            }
                            if (!bSetSuccess)
                            {
                                if (_GetJsonElementDataString(allObject, "msg", ref sdataResult))
                                {
                                    sError = "操作失败：" + sdataResult;
                                }
                            }
                            else
                            {
                                sError = "操作成功";
                            }
                        }
                        LogHelper.LogInfo("StopPlayCarousel"+sResponse);

                        actCallback?.Invoke(bSetSuccess, sError);
                    }
                    catch (Exception ex)
                    {
                    }
                };
                this._RequestData(threadParam);
                BelvaTra.LogHelper.LogInfo(string.Format("StopPlayCarousel Send"));
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Reads the current carousel state. The callback gets success, whether the carousel is
        /// playing, a CarouselTitle object with text and mode, and the cover mode as 0 or 1.
        /// Success needs code "1", a "data" object and a full parse by _GetTitleInfo.
        /// </summary>
        public void GetCurrentPlayStatus(
            Action<bool, bool, object, int> actCallback)
        {
            try
            {
                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                sReqParams.Add("r", "newclientapi/getLiveStatus");
                _AddLoginParams(sReqParams);
                RequestThreadParam threadParam = new RequestThreadParam();
                threadParam.sUrl = _sDomainUrl;
                threadParam.vParamList = sReqParams;

                threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    try
                    {

                        bool bSuccess = false;
                        bool isPlaying = false;
                        // Passed by ref to _GetTitleInfo; on failure the callback still gets this
                        // object, possibly with some fields already filled.
                        CarouselTitle title = new CarouselTitle();
                        int cover = 0;

                        if (sResponse.Length > 0)
                        {
                            string sdataResult = "";
                            JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                            // The "&&" chain stops at the first failed step, so "data" is read
                            // only after the code check passes; its text is then parsed as its own
                            // object.
                            if (allObject != null && _GetJsonElementDataString(allObject, "code", ref sdataResult) && sdataResult == "1"
                                && _GetJsonElementDataString(allObject, "data", ref sdataResult))
                            {
                                JObject dataObject = JsonConvert.DeserializeObject(sdataResult) as JObject;
                                if(dataObject != null)
                                {
                                    // The title, playing flag and cover mode are written through
                                    // ref parameters.
                                    bSuccess=_GetTitleInfo(dataObject,ref title,ref isPlaying, ref cover);
                                }
                            }
                        }
                        if(bSuccess)
                        {
                            LogHelper.LogInfo(string.Format("getLiveStatus,isPlaying:{0},titleType:{1},title:{2},autoswitchcover:{3}", isPlaying.ToString(), title.iTitleType.ToString(),title.sTitle, cover.ToString()));
                        }
                        else
                        {
                            LogHelper.LogError("getLiveStatus:Reponse fail");
                        }

                        actCallback?.Invoke(bSuccess, isPlaying, title, cover);
                    }
                    catch (Exception ex)
                    {
                    }
                };
                this._RequestData(threadParam);
                BelvaTra.LogHelper.LogInfo(string.Format("GetCurrentPlayStatus Send"));
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reads the carousel state fields from the data object. title, auto_change_title and
        /// auto_switch_cover are required, and the two flags must be JSON booleans. is_live must be
        /// present; a non-boolean value leaves isPlaying unchanged but still returns true. Fields
        /// are written as they are read, so a false return can follow partial writes.
        /// </summary>
        private bool _GetTitleInfo(JObject JsObjData, ref CarouselTitle title, ref bool isPlaying, ref int cover)
        {
            try
            {
                if (JsObjData != null)
                {
                    string sTemp = "";
                    if (!_GetJsonElementDataString(JsObjData, "title", ref sTemp))
                    {
                        return false;
                    }
                    // Written before the later checks, so a missing auto_change_title still leaves
                    // the title set.
                    title.sTitle = sTemp;

                    if (!_GetJsonElementDataString(JsObjData, "auto_change_title", ref sTemp))
                    {
                        return false;
                    }
                    // Json.NET formats a JSON boolean as "True" or "False", so the string
                    // comparisons here work only for real booleans; a string "1" or number 1 fails
                    // the parse.
                    if (sTemp == "True")
                    {
                        title.iTitleType = 1;
                    }
                    else if (sTemp == "False")
                    {
                        title.iTitleType = 0;
                    }
                    else
                    {
                        return false;
                    }

                    if (!_GetJsonElementDataString(JsObjData, "auto_switch_cover", ref sTemp))
                    {
                        return false;
                    }
                    if (sTemp == "True")
                    {
                        cover = 1;
                    }
                    else if (sTemp == "False")
                    {
                        cover = 0;
                    }
                    else
                    {
                        return false;
                    }

                    // is_live is required to exist even though its value is not validated.
                    if (!_GetJsonElementDataString(JsObjData, "is_live", ref sTemp))
                    {
                        return false;
                    }
                    // Only a boolean value changes isPlaying; any other value keeps the caller's
                    // initial value.
                    if (sTemp == "True")
                    {
                        isPlaying = true;
                    }
                    else if (sTemp == "False")
                    {
                        isPlaying = false;
                    }
                    
                    // Reached only when the three required fields parsed and is_live exists.
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }



        /// <summary>
        /// Fetches the carousel video list with a 20-second timeout;
        /// _HandleFetchCarouselListResponse parses it. The callback gets success and a
        /// List&lt;CarouselVideoListItem&gt;, which is empty on failure.
        /// </summary>
        public void GetCarouselList( 
            Action<bool, object> actCallback)
        {
            
                try
                {
                    Dictionary<string, string> sReqParams =new Dictionary<string, string>();
                    sReqParams.Add("r", "newclientapi/getPlayList");
                    _AddLoginParams(sReqParams);
                    RequestThreadParam threadParam = new RequestThreadParam();
                    threadParam.iCustomTimeOutMillionSeconds = 20000;
                    threadParam.sUrl = _sDomainUrl;
                    threadParam.vParamList = sReqParams;

                    threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                    {
                        try
                        {

                            bool bSuccess = false;
                            // Starts empty and is replaced by reference inside the handler only
                            // when the data array parses.
                            List<CarouselVideoListItem> resultVideoList = new List<CarouselVideoListItem>();
                            int iTotalCount = 0;
                            if (sResponse.Length > 0)
                            {
                                // The total count comes back through a ref parameter and is used
                                // only for logging.
                                bSuccess = _HandleFetchCarouselListResponse(iRequestId, sResponse, ref  resultVideoList, ref iTotalCount);
                            }
                            if (!bSuccess)
                            {
                                string sTemp = "";
                                if (sResponse.Length > 0)
                                {
                                    int iLength = sResponse.Length > 100 ? 100 : sResponse.Length;
                                    sTemp = sResponse.Substring(0, iLength);
                                }
                                // The failure log takes yyuid from the captured request fields,
                                // which _AddLoginParams filled before sending.
                                BelvaTra.LogHelper.LogInfo(string.Format("GetCarouselList fail!. yyid:{0}, res:{1}",
                                   sReqParams["yyuid"], sTemp));
                            }
                            else
                            {
                                BelvaTra.LogHelper.LogInfo("CarouselListCount:" + iTotalCount.ToString());
                            }

                            // The list passed is the one set by the handler, or the empty starting
                            // list.
                            actCallback?.Invoke(bSuccess, resultVideoList);
                        }
                        catch (Exception ex)
                        {
                        }
                    };
                    this._RequestData(threadParam);
                    BelvaTra.LogHelper.LogInfo(string.Format("GetCarouselList Send"));
                }
                catch (Exception ex)
                {
                }
            
        }

        /// <summary>
        /// Parses the carousel list response: the code must be 1 and "data" must be an array. Each
        /// object element goes through _GetCarouselItemByJsonObject into a new list, which then
        /// replaces vVideoItemList. A bad element is logged and skipped; an error outside the
        /// element loop is logged and returns false.
        /// </summary>
        private bool _HandleFetchCarouselListResponse(int iRequestId, string sResponse, ref List<CarouselVideoListItem> vVideoItemList, ref int iTotalCount)
        {
            try
            {
                
                // Reset first so that a failed parse reports a count of 0.
                iTotalCount = 0;


                {
                    JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                    if (allObject != null)
                    {
                        string sDataString = "";
                        if (!_GetJsonElementDataString(allObject, "code", ref sDataString))
                        {
                            return false;
                        }
                        int iResCode = -1;
                        if (!int.TryParse(sDataString, out iResCode))
                        {
                            return false;
                        }
                        // The main-domain success code is 1, unlike the distribution service's
                        // 200.
                        if (iResCode != 1)
                        {
                            return false;
                        }
                        if (!_GetJsonElementDataString(allObject, "data", ref sDataString))
                        {
                            return false;
                        }
                        // JArray.Parse throws when "data" is not an array; the outer catch returns
                        // false.
                        JArray dataArry = JArray.Parse(sDataString);
                        List<CarouselVideoListItem> newVideoItemList = new List<CarouselVideoListItem>();
                        for (int i=0; i< dataArry.Count; ++i)
                        {
                            // Each element has its own try, so a value that fails to parse costs
                            // only that element.
                            try
                            {
                                JObject itemObject = dataArry[i] as JObject;
                                if (itemObject == null)
                                {
                                    continue;
                                }
                                CarouselVideoListItem newItem = _GetCarouselItemByJsonObject(itemObject);
                                if (newItem != null)
                                {
                                    newVideoItemList.Add(newItem);
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogInfo(ex.Message);
                            }
                        }
                        iTotalCount = newVideoItemList.Count;
                        // The lock guards only the assignment of the new list to the ref
                        // parameter.
                        lock (setCarouselListLockObj)
                        {
                            vVideoItemList = newVideoItemList;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogInfo(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a CarouselVideoListItem from one list element, copying each field that is
        /// present. A parse error, such as a non-numeric duration, stops the copy there, but the
        /// partly filled item is still returned. Null input returns null.
        /// </summary>
        private CarouselVideoListItem _GetCarouselItemByJsonObject(JObject JsObj)
        {
            if (JsObj == null)
            {
                return null;
            }
            CarouselVideoListItem item = new CarouselVideoListItem();
            try
            {
                string sTemp = "";
                if (_GetJsonElementDataString(JsObj, "vid", ref sTemp))
                {
                    item.sVid = sTemp;
                }
                if (_GetJsonElementDataString(JsObj, "video_title", ref sTemp))
                {
                    item.sVideoTitle = sTemp;
                }
                if (_GetJsonElementDataString(JsObj, "video_cover", ref sTemp))
                {
                    item.sVideoCover = sTemp;
                }
                // Strings of five characters or fewer get an hour prefix: "03:15" becomes
                // "00:03:15", while "1:02:03" is kept as it is.
                if (_GetJsonElementDataString(JsObj, "video_duration", ref sTemp))
                {
                    item.sVideoDuration = sTemp;
                    if (sTemp.Length <= 5)
                    {
                        item.sVideoDuration = "00:" +  sTemp;
                    }

                }
                // Whole numbers are parsed directly; a decimal is truncated toward zero by the int
                // cast, so "95.7" becomes 95.
                if (_GetJsonElementDataString(JsObj, "video_raw_duration", ref sTemp))
                {
                    if (sTemp.IndexOf(".") == -1)
                    {
                        item.iTotalSecend = int.Parse(sTemp);


                    }
                    else
                    {

                        item.iTotalSecend = (int)(double.Parse(sTemp));


                    }
                }
                // percent is parsed as an int or a double depending on whether it has a dot.
                if (_GetJsonElementDataString(JsObj, "percent", ref sTemp))
                {
                    string sValue = sTemp;
                    if (sValue.IndexOf('.') != -1)
                    {
                        double d = double.Parse(sValue);
                        item.dPercent = d;
                    }
                    else
                    {
                        int i = int.Parse(sValue);
                        item.dPercent = i;
                    }
                    // Values outside 0 to 100 reset to 0: "150" gives 0, "42.5" stays 42.5.
                    if (item.dPercent < 0 || item.dPercent > 100)
                    {
                        item.dPercent = 0;
                    }
                }
                // Only the text "1" means playing; a JSON boolean true formats as "True" and
                // counts as not playing.
                if (_GetJsonElementDataString(JsObj, "is_playing", ref sTemp))
                {
                    if (sTemp == "1")
                    {
                        item.bIsPlaying = true;
                    }
                    else
                    {
                        item.bIsPlaying = false;
                    }
                }

                // video_start and video_end are whole seconds since the Unix epoch and are shown
                // in local time without the year.
                if (_GetJsonElementDataString(JsObj, "video_start", ref sTemp))
                {

                    string tempTime = sTemp;
                    item.sVideoStart = LongDateTimeToDateTimeString(tempTime);

                }
                if (_GetJsonElementDataString(JsObj, "video_end", ref sTemp))
                {
                    string tempTime = sTemp;
                    item.sVideoEnd = LongDateTimeToDateTimeString(tempTime);
                }
                if (_GetJsonElementDataString(JsObj, "room_id", ref sTemp))
                {
                    item.sRoomId = sTemp;
                }
            }
            catch (Exception ex)
            {

            }

            return item;


        }


        /// <summary>
        /// Turns a seconds-since-epoch string into local "MM-dd HH:mm:ss" text. "" and unparseable
        /// text give "". Example: "90" becomes 90000 ms after the epoch in UTC, which is then
        /// converted to local time and formatted.
        /// </summary>
        private string LongDateTimeToDateTimeString(string longDateTime)
        {
           
                try
                {
                    if (longDateTime == "")
                    {
                        return "";
                    }
                    // long.Parse throws on decimals or other text, and the catch returns "".
                    long midminutes = long.Parse(longDateTime);
                    DateTime dt_1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    // Seconds are multiplied by 1000 because AddMilliseconds is used; a very large
                    // value makes AddMilliseconds throw and gives "".
                    DateTime dt_2 = dt_1970.AddMilliseconds(midminutes * 1000);
                    DateTime dateTime = dt_2.ToLocalTime();
                    return dateTime.ToString("MM-dd HH:mm:ss");
                }
                catch (Exception ex)
                {

                }
            
            return "";
        }

        /// <summary>
        /// Copies each IXRANIA stream record field by field into a new QuaneRex record, in input
        /// order. Null input gives an empty list; an exception returns the records copied so far.
        /// </summary>
        private List<QuaneRex.VodStreamInfo> GetVodPlayerStreamInfo(List<IXRANIA.VideoStreamInfo> vVodTempStreams)
        {
            List<QuaneRex.VodStreamInfo> vResvodStreams = new List<QuaneRex.VodStreamInfo>();
           
                try
                {

                    if (vVodTempStreams != null)
                    {
         
                        foreach (IXRANIA.VideoStreamInfo item in vVodTempStreams)
                        {
                            QuaneRex.VodStreamInfo newItem = new QuaneRex.VodStreamInfo();
                            newItem.sFormat = item.sFormat;
                            newItem.sUrl = item.sUrl;
                            newItem.sM3u8 = item.sM3u8;
                            newItem.sTs1Url = item.sTs1Url;
                            newItem.sTs1Offset = item.sTs1Offset;
                            newItem.iBitrate = item.iBitrate;
                            newItem.codec = item.codec;
                            newItem.extParam = item.extParam;
                            vResvodStreams.Add(newItem);
                        }
                    }
                }
                catch
                {

                }
            
            return vResvodStreams;
        }

        //比较两个线路，用于排序线路，排序规则为码率大的线路排在前
        private static int CompareLineItem(LineItem item1, LineItem item2)
        {
            
                // An exception while comparing, such as a null item, returns 0.
                try
                {
                    return item1.iBitrate > item2.iBitrate ? -1 : 1;
                }
                catch
                {
                }
            return 0;
        }

        /// <summary>
        /// Turns one packed video record from getVideoList into a VideoListItem: ids, title, cover,
        /// upload time, tags, channel name, status, playback lines, duration and publish flags. Any
        /// exception, such as a null videoData, returns null, and the callers skip that record.
        /// </summary>
        private VideoListItem GetVideoListItemData(IXRANIA.PcVideoDataWrap pcVideoData)
        {
            try
            {
                string sTemp = "";
                VideoListItem itemVideo = new VideoListItem();
                // vid and clipId are numeric on the packed record and are stored as text.
                itemVideo.sVid = pcVideoData.videoData.vid.ToString();
                itemVideo.sClipId = pcVideoData.clipId.ToString();
                itemVideo.sTitleName = pcVideoData.videoData.videoTitle;
                // The cover URL is copied only when the covers object exists.
                if (pcVideoData.videoData.covers != null)
                {
                    itemVideo.sVideoIconUrl = pcVideoData.videoData.covers.cover;
                }
                // uploadStartTime is seconds since the Unix epoch; it is converted to local time
                // and formatted down to the minute.
                DateTime dtTime = TimeZoneInfo.ConvertTime((new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(pcVideoData.videoData.uploadStartTime)), TimeZoneInfo.Local);
                itemVideo.sUploadTime = dtTime.ToString("yyyy-MM-dd HH:mm");
                itemVideo.sVideoDescription = pcVideoData.videoData.brief;
                itemVideo.sLabelName = pcVideoData.videoData.tags;
                // Empty tags are shown as a fixed placeholder label.
                if (itemVideo.sLabelName.Length <= 0)
                {
                    itemVideo.sLabelName = "未填写";
                }
                sTemp = pcVideoData.videoData.channelId;
                // Channel names come from _vAllChannelInfoMap. The first list response starts the
                // channel load in the background, so items converted in that same response may
                // still get the placeholder label.
                if (_vAllChannelInfoMap.ContainsKey(sTemp))
                {
                    itemVideo.sClassName = _vAllChannelInfoMap[sTemp].sChannelName;
                }
                else
                {
                    itemVideo.sClassName = "未填写";
                }
                
                itemVideo.sFailReason = pcVideoData.videoFailReason;
                itemVideo.sVideoClassName = pcVideoData.videoSource;
                if (itemVideo.sVideoClassName.Length <= 0)
                {
                    itemVideo.sVideoClassName = "未知";
                }
                int iVideoStatusCode = 0;
                // A status code that is not numeric leaves iVideoStatusCode at its default.
                if (int.TryParse(pcVideoData.videoStatusCode, out iVideoStatusCode))
                {
                    itemVideo.iVideoStatusCode = iVideoStatusCode;
                }

                if (pcVideoData.videoData.videoDefinitions != null && pcVideoData.videoData.videoDefinitions.Count > 0)
                {
                    List<LineItem> thirdVodLineItems = new List<LineItem>();
                    foreach(IXRANIA.VideoDefinitionInfo it in pcVideoData.videoData.videoDefinitions)
                    {
                        string sStreamUrl = "";
                        // The m3u8 URL is preferred and the plain URL is the fallback; definitions
                        // with neither are skipped.
                        if (string.IsNullOrEmpty(it.sM3u8))
                        {
                            sStreamUrl = it.sUrl;
                        }
                        else
                        {
                            sStreamUrl = it.sM3u8;
                        }

                        // Each usable definition becomes one playback line, carrying its name,
                        // index, bitrate and its own copy of the stream list.
                        if (!string.IsNullOrEmpty(sStreamUrl))
                        {
                            LineItem item = new LineItem();
                            item.LineName = it.sDefName;
                            item.LineIndex = it.iLine;
                            item.Url = sStreamUrl;
                            item.iBitrate = it.iBitrate;
                            item.vVodStreams = GetVodPlayerStreamInfo(it.streams);
                            thirdVodLineItems.Add(item);
                        }
                    }
                    if (thirdVodLineItems.Count <= 0)
                    {
                        
                        LogHelper.LogInfo("getVideoList videoDefinitions count empty vid=" + itemVideo.sVid);
                    }
                    if (thirdVodLineItems.Count > 0)
                    {
                        // The first usable definition in server order is marked checked and
                        // becomes the default before sorting, so the default line can differ from
                        // the highest-bitrate line that ends up first.
                        thirdVodLineItems[0].bItemChecked = true;
                        itemVideo.playDefaultStreams = thirdVodLineItems[0];
                        // After sorting, vLineItems is ordered by bitrate, highest first, per
                        // CompareLineItem.
                        thirdVodLineItems.Sort(CompareLineItem);
                        itemVideo.vLineItems = thirdVodLineItems;
                    }
                }
                // rawDuration in seconds becomes milliseconds; 12.5 s gives 12500.
                itemVideo.lVideoDuration = (long)(pcVideoData.videoData.rawDuration*1000);
                itemVideo.bIsVideoClipPublished = (pcVideoData.hasPublishClip == 1);
                itemVideo.iPublicToDynamic = (pcVideoData.hasPublishMoment == 1);
                sTemp = pcVideoData.sourceType;
                // On this packed path "0" means original and "1" reproduced, while the JSON path
                // and EditManuScript use "1" and "2". Other values keep the default source type.
                if (sTemp == "0")
                {
                    itemVideo.eSourceType = VideoNetService.ManuScriptSourceTye.kOriginal;
                }
                else if (sTemp == "1")
                {
                    itemVideo.eSourceType = VideoNetService.ManuScriptSourceTye.kReproduced;
                }
                itemVideo.sFromUrl = pcVideoData.sourceFrom;
                // sourceClient is stored as its text form.
                itemVideo.sVideoSourceClient = pcVideoData.videoData.sourceClient.ToString();

                int iAddToCarouselStatus = 0;
                // A non-numeric playlistStatus leaves iAddToCarouselStatus at its default.
                if (int.TryParse(pcVideoData.playlistStatus, out iAddToCarouselStatus))
                {
                    itemVideo.iAddToCarouselStatus = iAddToCarouselStatus;
                }

                return itemVideo;
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Requests page 1 of the user's videos for one status and class type through NetService.
        /// The response resets the matching cache entry to this page and recomputes the page count.
        /// The callback gets success, the page's items and the total. bSuccess is true whenever a
        /// response packet decodes, even when it holds no videos.
        /// </summary>
        public void FetchFirstPageVideoList(
            VideoListStatusType statusType,
            VideoListClassType classType,
            Action<bool, object, int> actCallback)
        {
            try
            {
               
                IXRANIA.GetVideoListReq req = new IXRANIA.GetVideoListReq();
                // The current user's identity is copied field by field into a new UserId for the
                // request header.
                ZENTERIX.UserId userid = new ZENTERIX.UserId();
                ZENTERIX.UserId uid = FXService.Instance.UserId(false);
                userid.iTokenType = uid.iTokenType;
                userid.lUid = uid.lUid;
                userid.sCookie = uid.sCookie;
                userid.sGuid = uid.sGuid;
                userid.sZenteRixUA = uid.sZenteRixUA;
                userid.sToken = uid.sToken;
                req.reqHeader = new IXRANIA.VideoReqHeader();
                req.reqHeader.byPass = "default";
                req.reqHeader.userId = userid;
                req.type = (int)classType;
                req.status = (int)statusType;
                // Page numbers start at 1; FetchMoreVideoList continues from the page stored in
                // the cache.
                req.page = 1;
                req.pageSize = VideoNetService.kOnePageItemCount;
                req.version = "1";
                // The version and order values are fixed request constants passed as they are.
                req.order = "1300,1000,yuanhua,350";
                TafReq tafReq = new TafReq();
                // The request is packed for the "ixraNiaUI" servant's "getVideoList" function; the
                // reply is unpacked below as GetVideoListRsp.
                tafReq.reqPack = WupHelper.MakeupPacket<IXRANIA.GetVideoListReq>(req, "ixraNiaUI", "getVideoList");
                // This handler is attached before the request is sent.
                tafReq.OnCallRsp += obj =>
                {
                    bool bSuccess = false;
                    long lTotalCount = 0;
                    List<VideoListItem> newVideoItemList = new List<VideoListItem>();
                    try
                    {
                        // Triggers the one-time background channel load if the channel map is
                        // still empty.
                        _CheckAndFetchChannelList();

                        // A null TafRsp passes a null packet to PacketToResp.
                        IXRANIA.GetVideoListRsp rsp = WupHelper.PacketToResp<IXRANIA.GetVideoListRsp>(obj?.rspPack);
                        if (rsp != null)
                        {
                            bSuccess = true;
                            lTotalCount = rsp.total;
                            // Items are converted only when the server reports a positive total
                            // and a non-empty list; records that fail conversion are left out.
                            if (lTotalCount > 0 && rsp.videoList != null && rsp.videoList.Count > 0)
                            {
                                foreach (var item in rsp.videoList)
                                {
                                    VideoListItem newVideoItem = GetVideoListItemData(item);
                                    if(newVideoItem != null)
                                    {
                                        newVideoItemList.Add(newVideoItem);
                                    }
                                    
                                }
                            }
                            // A negative total is treated as zero.
                            if (lTotalCount < 0)
                            {
                                lTotalCount = 0;
                            }

                            int iTotalCount = (int)lTotalCount;
                            // Ceiling division on the page size: 45 items / 20 = 2 pages, and
                            // since 2 * 20 < 45 a third page is added; 40 items gives exactly 2.
                            int iTotalPageCount = iTotalCount / VideoNetService.kOnePageItemCount;

                            if(iTotalPageCount* VideoNetService.kOnePageItemCount < iTotalCount)
                            {
                                iTotalPageCount += 1;
                            }

                            lock (_objVideoListLock)
                            {
                                // Only unpublished, published, moderate and fail statuses have
                                // cache entries. For other statuses nothing is cached, and
                                // FetchMoreVideoList later returns without a callback.
                                VideoListInfo videoListInfo = _GetCacheVideoListInfo(statusType, classType);
                                if (videoListInfo != null)
                                {
                                    // The cached list is reset to this first page, so any pages
                                    // loaded earlier are dropped.
                                    videoListInfo.vVideoItemList.Clear();
                                    videoListInfo.iCurrentPage = 1;
                                    videoListInfo.iTotalPageCount = iTotalPageCount;
                                    videoListInfo.iTotalCount = (int)lTotalCount;
                                    foreach (var item in newVideoItemList)
                                    {
                                        videoListInfo.vVideoItemList.Add(item);
                                    }
                                }
                            }

                            LogHelper.LogInfo(string.Format("FetchFirstPageVideoList lTotalCount:{0} uid:{1}, classType:{2}, statusType:{3}", lTotalCount, userid.lUid, classType, statusType));
                        }
                        else
                        {
                            LogHelper.LogInfo(string.Format("FetchFirstPageVideoList rsp = null, uid:{0}, classType:{1}, statusType:{2}", userid.lUid, classType, statusType));
                        }
                    }
                    catch
                    {
                    }
                 

                    // The callback is invoked even after an exception, with whatever was set
                    // before it.
                    actCallback?.Invoke(bSuccess, newVideoItemList, (int)lTotalCount);
                };
                // Returns at once; the result arrives through OnCallRsp.
                BelvaTra.Net.NetService.Instance.Req(tafReq);
 
            }
            catch (Exception ex)
            {
            }

            
        }

    /// <summary>
    /// Loads the next page for one status and class type and appends it to the cache. It returns
    /// without invoking the callback when the combination has no cache entry or the last known page
    /// is already loaded. On success the callback gets the whole accumulated list, old pages plus
    /// the new one, not only the new page.
    /// </summary>
    public void FetchMoreVideoList(
            VideoListStatusType statusType,
            VideoListClassType classType,
            Action<bool, object> actCallback)
        {
            int iWillFetchPage = 0;
            // The next page number is read under the lock, so two calls made before a response
            // arrives both ask for the same page.
            lock (_objVideoListLock)
            {
                VideoListInfo videoListInfo = _GetCacheVideoListInfo(statusType, classType);
                if (videoListInfo == null)
                {
                    return;
                }

                iWillFetchPage = videoListInfo.iCurrentPage + 1;

                // iTotalPageCount comes from FetchFirstPageVideoList; before the first page is
                // fetched it is 0, so no further page is requested.
                if (iWillFetchPage > videoListInfo.iTotalPageCount)
                {
                    return;
                }
            }

            try
            {
               
                IXRANIA.GetVideoListReq req = new IXRANIA.GetVideoListReq();
                ZENTERIX.UserId userid = new ZENTERIX.UserId();
                ZENTERIX.UserId uid = FXService.Instance.UserId(false);
                userid.iTokenType = uid.iTokenType;
                userid.lUid = uid.lUid;
                userid.sCookie = uid.sCookie;
                userid.sGuid = uid.sGuid;
                userid.sZenteRixUA = uid.sZenteRixUA;
                userid.sToken = uid.sToken;
                req.reqHeader = new IXRANIA.VideoReqHeader();
                req.reqHeader.byPass = "default";
                req.reqHeader.userId = userid;
                req.type = (int)classType;
                req.status = (int)statusType;
                // The page number comes from the cache check above.
                req.page = iWillFetchPage;
                req.pageSize = VideoNetService.kOnePageItemCount;
                req.version = "1";
                req.order = "1300,1000,yuanhua,350";
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<IXRANIA.GetVideoListReq>(req, "ixraNiaUI", "getVideoList");
                tafReq.OnCallRsp += obj =>
                {
                    bool bSuccess = false;
                    List<VideoListItem> newVideoItemList = new List<VideoListItem>();
                    long lTotalCount = 0;
                    try
                    {
                      
                        _CheckAndFetchChannelList();

                        IXRANIA.GetVideoListRsp rsp = WupHelper.PacketToResp<IXRANIA.GetVideoListRsp>(obj?.rspPack);
                        if (rsp != null )
                        {
                            lTotalCount = rsp.total; 
                            // An empty page counts as failure here, unlike the first-page call.
                            if (lTotalCount >0 && rsp.videoList != null && rsp.videoList.Count > 0 )
                            {
                                bSuccess = true;
                                lock (_objVideoListLock)
                                {


                                    VideoListInfo videoListInfo = _GetCacheVideoListInfo(statusType, classType);
                                    if (videoListInfo != null)
                                    {
                                        List<VideoListItem> videoItemList = videoListInfo.vVideoItemList;

                                        // Only the first response for a given page advances
                                        // iCurrentPage and appends; a second response for the same
                                        // page leaves the cache unchanged and reports true with an
                                        // empty list.
                                        if (videoListInfo.iCurrentPage < iWillFetchPage)
                                        {
                                            videoListInfo.iCurrentPage = iWillFetchPage;
                                            // The returned list is a fresh copy of the cached
                                            // items plus the new ones; the cached list itself is
                                            // extended in place.
                                            foreach (var item in videoItemList)
                                            {
                                                newVideoItemList.Add(item);
                                            }
                                            foreach (var item in rsp.videoList)
                                            {
                                                VideoListItem newVideoItem = GetVideoListItemData(item);
                                                if (newVideoItem != null)
                                                {
                                                    newVideoItemList.Add(newVideoItem);
                                                    videoItemList.Add(newVideoItem);
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                            if(lTotalCount < 0)
                            {
                                lTotalCount = 0;
                            }
                            LogHelper.LogInfo(string.Format("FetchMoreVideoList lTotalCount:{0} uid:{1}, classType:{2}, statusType:{3}", lTotalCount, userid.lUid, classType, statusType));
                        }
                        else
                        {
                            LogHelper.LogInfo(string.Format("FetchMoreVideoList rsp = null, uid:{0}, classType:{1}, statusType:{2}", userid.lUid, classType, statusType));
                        }
               }
               catch
                {
                    }

                    // The callback is invoked even after an exception, with whatever was set
                    // before it.
                    actCallback?.Invoke(bSuccess, newVideoItemList);
                };

                BelvaTra.Net.NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Asks for the number of videos with one status, across all class types, by requesting a
        /// single item and reading only the total. bSuccess is true whenever a response packet
        /// decodes; the count is clamped at 0 and cast to int.
        /// </summary>
        public void GetVideoCountByStatusType(
            VideoListStatusType statusType,
            Action<bool, int> actCallback)
        {
            try
            {
                IXRANIA.GetVideoListReq req = new IXRANIA.GetVideoListReq();
                ZENTERIX.UserId userid = new ZENTERIX.UserId();
                ZENTERIX.UserId uid = FXService.Instance.UserId(false);
                userid.iTokenType = uid.iTokenType;
                userid.lUid = uid.lUid;
                userid.sCookie = uid.sCookie;
                userid.sGuid = uid.sGuid;
                userid.sZenteRixUA = uid.sZenteRixUA;
                userid.sToken = uid.sToken;
                req.reqHeader = new IXRANIA.VideoReqHeader();
                req.reqHeader.byPass = "default";
                req.reqHeader.userId = userid;
                // Type 0 is the "all" class type.
                req.type = 0;
                req.status = (int)statusType;
                req.page = 1;
                // A page size of 1 keeps the reply small, since only the total is used.
                req.pageSize =1;
                req.version = "1";
                req.order = "1300,1000,yuanhua,350";
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<IXRANIA.GetVideoListReq>(req, "ixraNiaUI", "getVideoList");
                tafReq.OnCallRsp += obj =>
                {
                    bool bSuccess = false;
                    long lTotalCount = 0;
                    try
                    {
                        IXRANIA.GetVideoListRsp rsp = WupHelper.PacketToResp<IXRANIA.GetVideoListRsp>(obj?.rspPack);
                        if (rsp != null)
                        {
                            bSuccess = true;
                            lTotalCount = rsp.total;

                            if (lTotalCount < 0)
                            {
                                lTotalCount = 0;
                            }
                            LogHelper.LogInfo(string.Format("GetVideoCountByStatusType lTotalCount:{0} uid:{1}, statusType:{2}", lTotalCount, userid.lUid, statusType));
                        }
                        else
                        { 
                            LogHelper.LogInfo(string.Format("GetVideoCountByStatusType rsp = null, uid:{0}, statusType:{1}", userid.lUid, statusType));
                        }
                    }
                    catch
                    {
                    }

                    // A total above int.MaxValue would wrap when cast.
                    actCallback?.Invoke(bSuccess, (int)(lTotalCount));
                };
                BelvaTra.Net.NetService.Instance.Req(tafReq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes a video by vid, or a clip by clip id when the vid is empty or "0". Success
        /// requires code 1; the callback's second argument is always null. sVid must be non-null,
        /// because its Length is read outside any try block.
        /// </summary>
        public void DeleteVideo(
                  string sVid, string sClipId, 
                  Action<bool, object> actCallback)
        {
           
                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                string sIdString = "";
                
                // A vid of "0" is treated like an empty one and routes to clip deletion.
                if (sVid.Length > 0 && sVid != "0")
                {
                    sReqParams.Add("r", "ixraniaclient/delvideo");
                    sReqParams.Add("vid", sVid);
                    sIdString = "vid:" + sVid;
                }
                else
                {
                    sReqParams.Add("r", "ixraniaclient/delAnchorDot");
                    sReqParams.Add("clip_id", sClipId);
                    sIdString = "clip_id:" + sClipId;
                }
                // Login fields are added after the route fields; the keys do not overlap.
                _AddLoginParams(sReqParams);
                RequestThreadParam threadParam = new RequestThreadParam();
                threadParam.sUrl = _sDomainUrl;
                threadParam.vParamList = sReqParams;
                
                threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                    {
                        bool bIsOperateSuccess = false;
                       
                        if (sResponse.Length > 0)
                        {
                            try
                            {
                                JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                                if (allObject != null)
                                {
                                    string sDataString = "";
                                    int iResCode = -5002;
                                    if (_GetJsonElementDataString(allObject, "code", ref sDataString)
                                        && int.TryParse(sDataString, out iResCode))
                                    {
                                        // A non-numeric code leaves the result false.
                                        bIsOperateSuccess = (iResCode == 1);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }

                        if (!bIsOperateSuccess)
                        {
                            try
                            {
                                string sTemp = "";
                                if (sResponse.Length > 0)
                                {
                                    int iMinLength = sResponse.Length> 100 ? 100 : sResponse.Length;
                                    sTemp = sResponse.Substring(0, iMinLength);
                                }

                                // sReqParams is captured by the callback; its "yyuid" entry was
                                // added by _AddLoginParams before sending.
                                LogHelper.LogInfo(string.Format("VideoMgr DeleteVideo fail!. yyuid:{0}, id:{1}, response:{2}",
                                   sReqParams["yyuid"], sIdString, sTemp));
                            }
                            catch
                            {

                            }

                        }

                        // Only the success flag carries information for the caller.
                        actCallback?.Invoke(bIsOperateSuccess, null);
                    };
                    _RequestData(threadParam);
               
        }

        /// <summary>
        /// Publishes a video to the user's dynamic feed. The route and vid are added only when the
        /// vid is non-empty and not "0". The callback gets the success flag and the server's "msg"
        /// text, or "" when it is absent.
        /// </summary>
        public void PublishToDynamic(string sVid,
            Action<bool, object> actCallback)
        {
          
                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                string sIdString = "";

                // sVid must be non-null, since its Length is read here.
                if (sVid.Length > 0 && sVid != "0")
                {
                    sReqParams.Add("r", "ixraniaclient/EditVideoPublish");
                    sReqParams.Add("vid", sVid);
                    sIdString = "vid:" + sVid;
                }
              
                _AddLoginParams(sReqParams);
                RequestThreadParam threadParam = new RequestThreadParam();
                threadParam.sUrl = _sDomainUrl;
                threadParam.vParamList = sReqParams;

                threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    bool bIsOperateSuccess = false;
                    string sErrorMsgReturn = "";
                    if (sResponse.Length > 0)
                    {
                        try
                        {
                            JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                            if (allObject != null)
                            {
                                string sDataString = "";
                                int iResCode = 0;
                                if (_GetJsonElementDataString(allObject, "code", ref sDataString)
                                    && int.TryParse(sDataString, out iResCode))
                                {
                                    // On this endpoint any non-zero code counts as success, unlike
                                    // the other ixraniaclient calls, which need code 1.
                                    bIsOperateSuccess= (iResCode!=0);
                                    // The server's "msg" is passed on for both success and
                                    // failure.
                                    if (_GetJsonElementDataString(allObject, "msg", ref sDataString))
                                    {
                                        sErrorMsgReturn = sDataString;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    if (!bIsOperateSuccess)
                    {
                        try
                        {
                            string sTemp = "";
                            if (sResponse.Length > 0)
                            {
                                int iMinLength = sResponse.Length> 100 ? 100 : sResponse.Length;
                                sTemp = sResponse.Substring(0, iMinLength);
                            }

                            LogHelper.LogInfo(string.Format("VideoMgr PublishToDynamic fail!. yyuid:{0}, id:{1}, response:{2}",
                               sReqParams["yyuid"], sIdString, sTemp));
                        }
                        catch
                        {
                        }


                    }

                    // The second callback argument is the message string, typed as object.
                    actCallback?.Invoke(bIsOperateSuccess, sErrorMsgReturn);
                };
                _RequestData(threadParam);
           
        }

        /// <summary>
        /// Saves a script's metadata. It uses the vid route when the vid is non-empty and not "0",
        /// and the clip route otherwise, and it can attach a cover image as a file part. The
        /// callback gets success (code 1), a message, and the response's "data" as text.
        /// </summary>
        public void EditManuScript(ManuScriptInfo manuScriptInfo,
            Action<bool, object, string> actCallback)
        {
            Dictionary<string, string> sReqParams = new Dictionary<string, string>();
            string sIdString = "";

            // Every string field of manuScriptInfo read here must be non-null, because their
            // Length values are read directly.
            if (manuScriptInfo.sVid.Length > 0 && manuScriptInfo.sVid != "0")
            {
                sReqParams.Add("r", "ixraniaclient/savevideo");
                sReqParams.Add("vid", manuScriptInfo.sVid);
                sIdString = "vid:" + manuScriptInfo.sVid;
            }
            else
            {
                sReqParams.Add("r", "ixraniaclient/saveAnchorDot");
                sReqParams.Add("clip_id", manuScriptInfo.sClipId);
                sIdString = "clip_id:" + manuScriptInfo.sClipId;
            }

            // Source type on the wire: reproduced sends "2"; original and unknown both send "1".
            string sSourceType = "1";
            if (manuScriptInfo.eSourceType == ManuScriptSourceTye.kReproduced)
            {
                sSourceType = "2";
            }
            sReqParams.Add("source_type", sSourceType);
            // Optional fields are sent only when non-empty; channel and title are always sent,
            // even when empty.
            if (manuScriptInfo.sFromUrl.Length > 0)
            {
                sReqParams.Add("source_from", manuScriptInfo.sFromUrl);
            }
            sReqParams.Add("video_channel", manuScriptInfo.sChannelId);
            sReqParams.Add("video_title", manuScriptInfo.sTitle);
            if (manuScriptInfo.sDescription.Length > 0)
            {
                sReqParams.Add("video_desc", manuScriptInfo.sDescription);
            }
            if (manuScriptInfo.sLabels.Length > 0)
            {
                sReqParams.Add("video_tags", manuScriptInfo.sLabels);
            }
            // The boolean is sent as "1" or "0".
            if (manuScriptInfo.autoSyncProgramme)
            {
                sReqParams.Add("autoSyncProgramme", "1");
            }
            else
            {
                sReqParams.Add("autoSyncProgramme", "0");
            }

            _AddLoginParams(sReqParams);
            RequestThreadParam threadParam = new RequestThreadParam();
            threadParam.sUrl = _sDomainUrl;
            threadParam.vParamList = sReqParams;

            // The cover file is read fully on the calling thread, and the field key is set last,
            // so a failed read sends the form without a file part.
            if (manuScriptInfo.sCoverPath.Length > 0 && File.Exists(manuScriptInfo.sCoverPath))
            {
                try
                {
                    FileInfo coverFileInfo = new FileInfo(manuScriptInfo.sCoverPath);
                    threadParam.sFileName = coverFileInfo.Name;
                    FileStream coverStream = new FileStream(manuScriptInfo.sCoverPath,
                       FileMode.Open, FileAccess.Read);
                    threadParam.fileDataBuffer = new byte[coverFileInfo.Length];
                    new BinaryReader(coverStream).Read(threadParam.fileDataBuffer, 0, (int)coverFileInfo.Length);
                    threadParam.sFileDataParamKey = "video_cover";
                }
                catch (Exception ex)
                {
                }
            }

            threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
            {
                bool bIsOperateSuccess = false;
                // The fixed default message stays in place on success and is replaced only by a
                // failure "msg" from the server.
                string sErrorMsg = "未知错误";
                string sResultData = "";
                if (sResponse.Length > 0)
                {
                    try
                    {
                        JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                        if (allObject != null)
                        {
                            string sDataString = "";
                            int iResCode = -5002;
                            if (_GetJsonElementDataString(allObject, "code", ref sDataString)
                                && int.TryParse(sDataString, out iResCode))
                            {
                                // "data" is captured whenever the code parses, whatever its value.
                                if (_GetJsonElementDataString(allObject, "data", ref sDataString))
                                {
                                    sResultData = sDataString;
                                }
                                bIsOperateSuccess = (iResCode == 1);
                                // On failure the server's "msg" replaces the default message even
                                // when it is empty.
                                if (!bIsOperateSuccess && _GetJsonElementDataString(allObject, "msg", ref sDataString))
                                {
                                    sErrorMsg = sDataString;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                if (!bIsOperateSuccess)
                {
                    try
                    {
                        string sTemp = "";
                        if (sResponse.Length > 0)
                        {
                            int iMinLength = sResponse.Length > 100 ? 100 : sResponse.Length;
                            sTemp = sResponse.Substring(0, iMinLength);
                        }

                        LogHelper.LogInfo(string.Format("VideoMgr EditManuScript fail!. yyuid:{0}, {1}, response:{2}",
                           sReqParams["yyuid"], sIdString, sTemp));
                    }
                    catch
                    {
                    }
                }

                // Callback order: success, message, data text.
                actCallback?.Invoke(bIsOperateSuccess, sErrorMsg, sResultData);
            };
            _RequestData(threadParam);
        }

        /// <summary>
        /// One channel entry as held in _vAllChannelInfoMap and _vChanelCatalogMap.
        /// </summary>
        public class ChannelInfo
        {
            public string sChannelId = "";
            public string sChannelName = "";
            /// <summary>
            /// Filled only by the JSON channel parser; the packed channel fetch groups channels by
            /// channel-set name instead.
            /// </summary>
            public string sCategoryName = "";
            public List<string> vRecommendTags = new List<string>();
        }

        /// <summary>
        /// Paging state and accumulated items for one status and class type.
        /// </summary>
        private class VideoListInfo
        {
            /// <summary>
            /// The last page merged into vVideoItemList; 0 means none loaded yet.
            /// </summary>
            public int iCurrentPage = 0;
            public int iTotalCount = 0;
            public int iTotalPageCount = 0;

            /// <summary>
            /// Cleared and refilled by FetchFirstPageVideoList and extended by FetchMoreVideoList,
            /// both under _objVideoListLock.
            /// </summary>
            public List<VideoListItem> vVideoItemList = new List<VideoListItem>();
        }

        //审核状态
        public enum VideoListStatusType
        {
            vlstUploading = 1,	  //上传中
            vlstUnpublished = 2,  //未发布
            vlstPublishing = 3,	 //发布中
            vlsfModerate = 4,	//审核中
            vlstFail = 5,      //审核失败
            vlstPublished = 6	//已发布
        }

        /// <summary>
        /// The enum values do not match the wire codes; the packed path, the JSON path and
        /// EditManuScript each translate them in their own way.
        /// </summary>
        public enum ManuScriptSourceTye
        {
             kUnknow=0,
            kOriginal=1,
            kReproduced,
        }

        public enum VideoListClassType
        {
            vlctAll = 0,              //全部投稿
            vlctLiveRecord = 1,          //直播录制影片
            vlctDot = 2,           //集锦
            vlctLiveRecordClip = 3, //	直播录制精彩片段
            vlctLocalUpload = 4              //本地影片
        }

        /// <summary>
        /// Script fields sent by EditManuScript and, through ThirdAuthAccountScriptInfo, by
        /// UploadThirdAuthAccountScript. The string fields default to "" because both senders read
        /// their Length directly.
        /// </summary>
        public class ManuScriptInfo
        {
            public List<string> vLabelStringList = new List<string>();
            public ManuScriptSourceTye eSourceType = ManuScriptSourceTye.kUnknow;
            public bool autoSyncProgramme = false;
            public string sVid = "";
            public string sChannelId = "";
            public string sFromUrl = "";
            public string sTitle = "";
            public string sLabels = "";
            public string sDescription = "";
            public string sCoverPath = "";
            public string sClipId = "";
        }


        /// <summary>
        /// Fetches one video's details by vid. Success requires code 1 and a "data" object, which
        /// _GetVideoItemByJsonObject turns into a VideoListItem; that method returns an item for
        /// any non-null object, so success depends only on the code and data checks. Failures log
        /// the first 100 characters of the response.
        /// </summary>
        public void GetVideoInfoByVid(
            string sVid,
            Action<bool, object> actCallback)
        {
           
          
                Dictionary<string, string> sReqParams = new Dictionary<string, string>();
                sReqParams.Add("r", "ixraniaclient/getbyvid");
                sReqParams.Add("vid", sVid);

               
                _AddLoginParams(sReqParams);
                RequestThreadParam threadParam = new RequestThreadParam();
                threadParam.sUrl = _sDomainUrl;
                threadParam.vParamList = sReqParams;

                threadParam.NetCallbackAction = (int iRequestId, string sResponse) =>
                {
                    bool bGetSuccess = false;
                    VideoListItem itemVideo = null;
                    if (sResponse.Length > 0)
                    {
                        try
                        {
                            JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                            if (allObject != null)
                            {
                                string sDataString = "";
                                int iResCode = -5002;
                                // The "&&" chain stops at the first failed step, so "data" is read
                                // only after the code check passes.
                                if (_GetJsonElementDataString(allObject, "code", ref sDataString)
                                    && int.TryParse(sDataString, out iResCode)
                                    && iResCode == 1
                                    && _GetJsonElementDataString(allObject, "data", ref sDataString))
                                {
                                    JObject dataObject = JsonConvert.DeserializeObject(sDataString) as JObject;
                                    if (dataObject != null)
                                    {
                                        itemVideo=_GetVideoItemByJsonObject(dataObject);
                                        // itemVideo is null on every failure path.
                                        bGetSuccess = (itemVideo != null);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    if (!bGetSuccess)
                    {
                        try
                        {
                            string sTemp = "";
                            if (sResponse.Length > 0)
                            {
                                int iMinLength = sResponse.Length> 100 ? 100 : sResponse.Length;
                                sTemp = sResponse.Substring(0, iMinLength);
                            }

                            LogHelper.LogInfo(string.Format("VideoMgr GetVideoInfoByVid fail!. yyuid:{0}, vid:{1}, response:{2}",
                               sReqParams["yyuid"], sVid, sTemp));
                        }
                        catch
                        {
                        }

                    }

                    actCallback?.Invoke(bGetSuccess, itemVideo);
                };
                _RequestData(threadParam);
            
        }

       

        /// <summary>
        /// Builds a fresh snapshot of the channel groups under _objChannelListLock. The first group
        /// lists every channel; one more group follows for each catalog name. The recommended-tag
        /// lists are shared by reference with the cached ChannelInfo objects, not copied.
        /// </summary>
        public ObservableCollection<ManuScriptEditViewModel.ChannelClassInfo> GetChannelList()
        {
            ObservableCollection<ManuScriptEditViewModel.ChannelClassInfo> channelList= new ObservableCollection<ManuScriptEditViewModel.ChannelClassInfo>();
            lock (_objChannelListLock)
            {
                ManuScriptEditViewModel.ChannelClassInfo allChannelClass = new ManuScriptEditViewModel.ChannelClassInfo();
                allChannelClass.sChannelClassName = "所有分类";
                // Dictionary enumeration order is used as it is; no sorting is done.
                foreach (var item in _vAllChannelInfoMap)
                {
                    ManuScriptEditViewModel.ChannelInfoItem channel = new ManuScriptEditViewModel.ChannelInfoItem();
                    channel.sChannelId = item.Value.sChannelId;
                    channel.sChannelName = item.Value.sChannelName;
                    // The same List<string> instance as in the cache, so changes through either
                    // side are visible in both.
                    channel.vRecommendLabels = item.Value.vRecommendTags;
                    allChannelClass.vChannelList.Add(channel);
                }
                
                channelList.Add(allChannelClass);

                // Each catalog name becomes a group holding its channels.
                foreach (var item in _vChanelCatalogMap)
                {
                    ManuScriptEditViewModel.ChannelClassInfo channelClass = new ManuScriptEditViewModel.ChannelClassInfo();
                    channelClass.sChannelClassName = item.Key;
                    foreach(var it in item.Value)
                    {
                        ManuScriptEditViewModel.ChannelInfoItem channel = new ManuScriptEditViewModel.ChannelInfoItem();
                        channel.sChannelId = it.Value.sChannelId;
                        channel.sChannelName = it.Value.sChannelName;
                        channel.vRecommendLabels = it.Value.vRecommendTags;
                        channelClass.vChannelList.Add(channel);
                    }

                    channelList.Add(channelClass);
                }
            }
            return channelList;
        }

        /// <summary>
        /// Starts a background channel fetch when no channels are cached yet. The lock covers only
        /// the emptiness check; the fetch itself runs on a Task and fills the maps later, so the
        /// map stays empty until its response arrives.
        /// </summary>
        private void _CheckAndFetchChannelList()
        {
            lock (_objChannelListLock)
            {
                // When the map already has entries, nothing is fetched, so channels load once per
                // session unless a load comes back empty.
                if(_vAllChannelInfoMap.Count<=0)
                {
                    // Task.Run keeps the caller, a network response handler, from waiting on the
                    // fetch; exceptions are logged.
                    Task.Run(() => {
                        try
                        {
                            _DoNewFetchChannelList();
                        }
                        catch (Exception e)
                        {
                            BelvaTra.LogHelper.LogError(e.Message);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Requests every channel through NetService and, when the response arrives, rebuilds both
        /// channel maps under _objChannelListLock. _vAllChannelInfoMap maps id to channel, and
        /// _vChanelCatalogMap maps each channel-set name to the channels it lists. The search list
        /// is handed to ChannelSearchManager after the lock is released.
        /// </summary>
        private void _DoNewFetchChannelList()
        {
            try
            {
                

                IXRANIA.GetAllChannelsReq req = new IXRANIA.GetAllChannelsReq();
                // showType is a fixed request value passed as it is.
                req.showType = 2;
                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                // Packed for the "videoInfo" servant's "getAllChannels" function.
                tafReq.reqPack = WupHelper.MakeupPacket<IXRANIA.GetAllChannelsReq>(req, "videoInfo", "getAllChannels");
                tafReq.OnCallRsp = new Action<TafRsp>((TafRsp obj) =>
                {
                    // A missing response or packet returns without touching the maps, so the next
                    // list response tries the fetch again.
                    if (obj == null || obj.rspPack == null)
                    {
                        return;
                    }
                    IXRANIA.GetAllChannelsRsp rsp = WupHelper.PacketToResp<IXRANIA.GetAllChannelsRsp>(obj.rspPack);
                    if (rsp == null)
                    {
                        LogHelper.LogInfo(string.Format("VideoMgr _DoNewFetchChannelList getAllChannels fail!.code={0}",
                        obj.retCode));
                        return;
                    }

                    List<ChannelSearchManager.ChannelBaseInfo> pChannelSearchInfoList = new List<ChannelSearchManager.ChannelBaseInfo>();

                    // Both maps are cleared and rebuilt inside one lock, so readers never see one
                    // updated and the other stale.
                    lock (_objChannelListLock)
                    {
                        _vAllChannelInfoMap.Clear();
                        _vChanelCatalogMap.Clear();

                        foreach (var it in rsp.channels)
                        {
                            ChannelInfo item = new ChannelInfo();
                            item.sChannelId = it.id;
                            item.sChannelName = it.name;
                            // Tags are comma-separated and trimmed, and empty pieces are dropped:
                            // " a, ,b " gives ["a", "b"].
                            string sRecTags = it.recTags.Trim();
                            if (sRecTags.Length > 0)
                            {
                                string[] tagList = sRecTags.Split(',');
                                if (tagList != null)
                                {
                                    foreach (var itemTag in tagList)
                                    {
                                        string sTemp = itemTag.Trim();
                                        if (sTemp.Length > 0)
                                        {
                                            item.vRecommendTags.Add(sTemp);
                                        }
                                    }
                                }
                            }

                            // A duplicate channel id keeps the first entry and adds no second
                            // search entry.
                            if (!_vAllChannelInfoMap.ContainsKey(item.sChannelId))
                            {
                                
                                _vAllChannelInfoMap.Add(item.sChannelId, item);

                                ChannelSearchManager.ChannelBaseInfo pChannelSearchInfo = new ChannelSearchManager.ChannelBaseInfo();
                                pChannelSearchInfo.sChannelId = item.sChannelId;
                                pChannelSearchInfo.sChannelName = item.sChannelName;
                                
                                pChannelSearchInfoList.Add(pChannelSearchInfo);
                            }

                            // Each channel set that lists this channel id gets it once; the breaks
                            // stop scanning that set's remaining ids after the first match.
                            foreach (var itemSet in rsp.channelSets)
                            {
                                foreach(string sItemId in itemSet.channelIds)
                                {
                                    if(sItemId == item.sChannelId)
                                    {
                                        if (_vChanelCatalogMap.ContainsKey(itemSet.name))
                                        {
                                            if (_vChanelCatalogMap[itemSet.name].ContainsKey(item.sChannelId))
                                            {
                                                // Already present in this set, so the channel is not
                                                // added again.
                                                break;
                                            }
                                            _vChanelCatalogMap[itemSet.name].Add(item.sChannelId, item);
                                        }
                                        else
                                        {
                                            Dictionary<string, ChannelInfo> channelMapping = new Dictionary<string, ChannelInfo>();
                                            channelMapping.Add(item.sChannelId, item);
                                            _vChanelCatalogMap.Add(itemSet.name, channelMapping);
                                        }

                                        // One match per set is enough.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Called even when no channels were parsed, passing an empty list.
                    ChannelSearchManager.Instance().InitSearchInfoList(pChannelSearchInfoList);
                });
                BelvaTra.Net.NetService.Instance.Req(tafReq);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Loads the channel list synchronously from the main-domain JSON route on the calling
        /// thread, calling PostRequest directly and bypassing _RequestData, its map and its
        /// callbacks. The response is handed to _HandleFetchChannelListResponse.
        /// </summary>
        private void _DoFetchChannelList()
        {
            Dictionary<string, string> sReqParams = new Dictionary<string, string>();
            sReqParams.Add("r", "ixraniaclient/getchannellist");
            _AddLoginParams(sReqParams);
            RequestThreadParam pThreadParam = new RequestThreadParam();
            pThreadParam.sUrl =_sDomainUrl;
            pThreadParam.vParamList = sReqParams;

            // Blocks for up to the 10-second default timeout.
            string sResponse = pThreadParam.PostRequest();

            _HandleFetchChannelListResponse(sResponse);
            
        }

        /// <summary>
        /// Returns the current user's uid, or 0 when reading it throws.
        /// </summary>
        public long GetUserUid()
        {
           
                try
                {
                    return FXService.Instance.UserId(false).lUid;
                }
                catch
                {

                }
            return 0;
        }

        /// <summary>
        /// Adds yyuid, token and ticketType from the current user to the form fields, each only if
        /// the key is not already there, so a caller's own value is kept.
        /// </summary>
        private void _AddLoginParams(Dictionary<string, string> vParamList)
        {
            // FXService.Instance.UserId(false) is read again for each field.
            if(!vParamList.ContainsKey("yyuid"))
            {
                vParamList.Add("yyuid", FXService.Instance.UserId(false).lUid.ToString());
            }
            if(!vParamList.ContainsKey("token"))
            {
                vParamList.Add("token", FXService.Instance.UserId(false).sToken);
            }
            if(!vParamList.ContainsKey("ticketType"))
            {
                vParamList.Add("ticketType", FXService.Instance.UserId(false).iTokenType.ToString());
            }
        }

        /// <summary>
        /// Creates the empty VideoListInfo caches: one per class type 0 to 4 for the published,
        /// moderate and fail statuses, and the same range minus class 2 for unpublished. That
        /// unpublished combination and every other status get null from _GetCacheVideoListInfo.
        /// </summary>
        private void _DoInit()
        {
            for(int i= (int)VideoListClassType.vlctAll; i<= (int)VideoListClassType.vlctLocalUpload; i++)
            {
                // Class 2 is left out of the unpublished map only.
                if (i != 2)
                {
                    _vUnpublishVideoInfoListInfoMap.Add((VideoListClassType)(i), new VideoListInfo());
                }

            }
            for (int i = (int)VideoListClassType.vlctAll; i <= (int)VideoListClassType.vlctLocalUpload; i++)
            {
                _vPublishVideoInfoListInfoMap.Add((VideoListClassType)i, new VideoListInfo());
            }

            for (int i = (int)VideoListClassType.vlctAll; i <= (int)VideoListClassType.vlctLocalUpload; i++)
            {
                _vModerateInfoListInfoMap.Add((VideoListClassType)i, new VideoListInfo());
            }

            for (int i = (int)VideoListClassType.vlctAll; i <= (int)VideoListClassType.vlctLocalUpload; i++) {
                _vPublishFailVideoInfoListInfoMap.Add((VideoListClassType)i, new VideoListInfo());
            }
            
        }

        /// <summary>
        /// Looks up a top-level property by exact name and returns its ToString text through
        /// sDataString. Strings come back as their raw text, numbers as digits, booleans as "True"
        /// or "False", and objects and arrays as JSON text that callers parse again. A missing
        /// property or a null object returns false.
        /// </summary>
        private bool _GetJsonElementDataString(JObject JsObj, string sElementName, ref string sDataString)
        {
            // The output is reset before anything else, so a false return always leaves "" and
            // never an earlier field's text.
            sDataString = "";
            if (JsObj == null)
            {
                return false;
            }
            var jElement = JsObj.GetValue(sElementName);
            if (jElement == null)
            {
                return false;
            }
            // For a JSON null value the text is "", and the method still returns true.
            sDataString = jElement.ToString();
            return true;
        }

        /// <summary>
        /// Builds a VideoListItem from the JSON video object of GetVideoInfoByVid. It is the
        /// text-route counterpart of GetVideoListItemData. Only the first video definition is read,
        /// for its url and duration. A parse error stops the copy but still returns the partly
        /// filled item.
        /// </summary>
        private VideoListItem _GetVideoItemByJsonObject(JObject JsObj)
        {
            if (JsObj == null)
            {
                return null;
            }
            VideoListItem item = new VideoListItem();
            try
            {
                string sTemp = "";
                if (_GetJsonElementDataString(JsObj, "vid", ref sTemp))
                {
                    item.sVid = sTemp;
                }

                if (_GetJsonElementDataString(JsObj, "clip_id", ref sTemp))
                {
                    item.sClipId = sTemp;
                }

                if (_GetJsonElementDataString(JsObj, "video_title", ref sTemp))
                {
                    item.sTitleName = sTemp;
                }

                if (_GetJsonElementDataString(JsObj, "video_cover", ref sTemp))
                {
                    item.sVideoIconUrl = sTemp;
                }

                if (_GetJsonElementDataString(JsObj, "video_cover", ref sTemp))
                {
                    item.sVideoIconUrl = sTemp;
                }
                if (_GetJsonElementDataString(JsObj, "video_upload_time", ref sTemp))
                {
                    item.sUploadTime = sTemp;
                }
                if (_GetJsonElementDataString(JsObj, "video_intro", ref sTemp))
                {
                    item.sVideoDescription = sTemp;
                }
                if (_GetJsonElementDataString(JsObj, "video_tags", ref sTemp))
                {
                    item.sLabelName = sTemp;
                    // Empty tags are shown as the fixed placeholder label.
                    if (item.sLabelName.Length <= 0)
                    {
                        item.sLabelName = "未填写";
                    }
                }
                if (_GetJsonElementDataString(JsObj, "video_channel", ref sTemp))
                {
                    item.sVideoChannelId = sTemp;

                    // An unknown or not yet loaded channel id gives the placeholder label.
                    if (_vAllChannelInfoMap.ContainsKey(sTemp))
                    {
                        item.sClassName = _vAllChannelInfoMap[sTemp].sChannelName;
                    }
                    else
                    {
                        item.sClassName = "未填写";
                    }
                }
                
                if (_GetJsonElementDataString(JsObj, "video_fail_reason", ref sTemp))
                {
                    item.sFailReason = sTemp;
                }
                if (_GetJsonElementDataString(JsObj, "video_source", ref sTemp))
                {
                    item.sVideoClassName = sTemp;
                    if(item.sVideoClassName.Length<=0)
                    {
                        item.sVideoClassName = "未知";
                    }
                }
                if (_GetJsonElementDataString(JsObj, "video_status_code", ref sTemp))
                {
                    int iVideoStatusCode = 0;
                    if (int.TryParse(sTemp, out iVideoStatusCode))
                    {
                        item.iVideoStatusCode = iVideoStatusCode;
                    }
                }

                // "video_definitions" must be an array; only element 0 supplies the URL and
                // duration.
                if (_GetJsonElementDataString(JsObj, "video_definitions", ref sTemp))
                {
                    JArray dataArry = JArray.Parse(sTemp);
                    if (dataArry.Count > 0)
                    {
                        // Duration is in seconds and becomes milliseconds: 12.5 gives 12500.
                        JObject itemObject = dataArry[0] as JObject;
                     if (itemObject != null)
                     {
                           
                            if (_GetJsonElementDataString(itemObject, "url", ref sTemp))
                            {
                                item.sVideoUrl = sTemp;
                            }
                            if (_GetJsonElementDataString(itemObject, "duration", ref sTemp))
                            {
                                double dTotalDuration = 0;
                                if (double.TryParse(sTemp, out dTotalDuration))
                                {
                                    item.lVideoDuration =(long)(dTotalDuration*1000);
                                }
                            }
                        }
                    }
                }
                // Any value other than "0", including "False", counts as published.
                if (_GetJsonElementDataString(JsObj, "has_publish", ref sTemp))
                {
                    item.bIsVideoClipPublished = true;
                    if(sTemp == "0")
                    {
                        item.bIsVideoClipPublished = false;
                    }
                }

                // int.Parse throws on non-numeric text, which skips all the fields after this one.
                if (_GetJsonElementDataString(JsObj, "had_publish", ref sTemp))
                {
                   item.iPublicToDynamic = (int.Parse(sTemp)==1);
                }

                // "1" means original and "2" reproduced on this route; other values keep the
                // default.
                if (_GetJsonElementDataString(JsObj, "source_type", ref sTemp))
                {
                   if(sTemp=="1")
                    {
                        item.eSourceType = VideoNetService.ManuScriptSourceTye.kOriginal;
                    }
                    else if(sTemp=="2")
                    {
                        item.eSourceType = VideoNetService.ManuScriptSourceTye.kReproduced;
                    }
                }
                if (_GetJsonElementDataString(JsObj, "source_from", ref sTemp))
                {
                    item.sFromUrl = sTemp;
                }
                if (_GetJsonElementDataString(JsObj, "video_source_client", ref sTemp))
                {
                   item.sVideoSourceClient = sTemp;

                }
                if (_GetJsonElementDataString(JsObj, "playlist_status", ref sTemp))
                {
                    // int.Parse throws on non-numeric text; it is the last field, so nothing after
                    // it is lost.
                    item.iAddToCarouselStatus = int.Parse(sTemp);

                }
            }
            catch (Exception ex)
            {
            }

            return item;
        }

        /// <summary>
        /// Chooses the cache map by status and looks up the class type. Uploading and publishing
        /// statuses have no map and return null, as does unpublished with class 2.
        /// </summary>
        private VideoListInfo _GetCacheVideoListInfo(
            VideoListStatusType statueType,
            VideoListClassType classType)
        {
            switch (statueType)
            {
                case VideoListStatusType.vlstUnpublished:
                    {
                        if (_vUnpublishVideoInfoListInfoMap.ContainsKey(classType))
                        {
                            return _vUnpublishVideoInfoListInfoMap[classType];
                        }
                    }
                    break;
                case VideoListStatusType.vlstPublished:
                    {
                        
                        if (_vPublishVideoInfoListInfoMap.ContainsKey(classType))
                        {
                            return _vPublishVideoInfoListInfoMap[classType];
                        }
                    }
                    break;
                case VideoListStatusType.vlsfModerate:
                    {

                        if (_vModerateInfoListInfoMap.ContainsKey(classType))
                        {
                            return _vModerateInfoListInfoMap[classType];
                        }
                    }
                    break;
                case VideoListStatusType.vlstFail:
                    {
                        
                        if (_vPublishFailVideoInfoListInfoMap.ContainsKey(classType))
                        {
                            return _vPublishFailVideoInfoListInfoMap[classType];
                        }
                    }
                    break;
            }
            return null;
        }
        /// <summary>
        /// Parses the JSON channel list: the code must be 1 and "data" an array of channel objects.
        /// Entries without a channel id are skipped. Channels are keyed by id and grouped by their
        /// category name, and both maps are rebuilt under _objChannelListLock. On an exception, the
        /// first 100 characters of the response are logged.
        /// </summary>
        private void _HandleFetchChannelListResponse(string sResponse)
        {
            // An empty response, meaning a failed request, returns without clearing the existing
            // maps.
            if (sResponse.Length <= 0)
            {
                return;
            }
           
            try
            {
                JObject allObject = JsonConvert.DeserializeObject(sResponse) as JObject;
                if (allObject != null)
                {
                    string sDataString = "";
                    if (!_GetJsonElementDataString(allObject, "code", ref sDataString))
                    {
                        return;
                    }
                    int iResCode = -5002;
                    if (!int.TryParse(sDataString, out iResCode))
                    {
                        return;
                    }
                    if (iResCode != 1)
                    {
                        return;
                    }
                    if (!_GetJsonElementDataString(allObject, "data", ref sDataString))
                    {
                        return;
                    }
                    JArray dataArry = JArray.Parse(sDataString);

                    List<ChannelSearchManager.ChannelBaseInfo> pChannelSearchInfoList = new List<ChannelSearchManager.ChannelBaseInfo>();

                    lock (_objChannelListLock)
                    {
                        // Clearing happens only after the code and data checks pass, so a bad
                        // response keeps the old channels.
                        _vAllChannelInfoMap.Clear();
                        _vChanelCatalogMap.Clear();

                        for (int i=0; i< dataArry.Count; ++i)
                        {
                            JObject itemObject = dataArry[i] as JObject;
                            if (itemObject == null)
                            {
                                continue;
                            }
                            ChannelInfo item = _GetChannelInfoItemByJsonObject(itemObject);

                            if (item == null)
                            {
                                continue;
                            }
                            // An id is required because it is the key in both maps.
                            if (string.IsNullOrEmpty(item.sChannelId))
                            {
                                continue;
                            }

                            if (!_vAllChannelInfoMap.ContainsKey(item.sChannelId))
                            {
                                _vAllChannelInfoMap.Add(item.sChannelId, item);


                                ChannelSearchManager.ChannelBaseInfo pChannelSearchInfo = new ChannelSearchManager.ChannelBaseInfo();
                                pChannelSearchInfo.sChannelId = item.sChannelId;
                                pChannelSearchInfo.sChannelName = item.sChannelName;
                                pChannelSearchInfoList.Add(pChannelSearchInfo);
                            }

                            // Channels without a category go under the "" catalog name.
                            if (_vChanelCatalogMap.ContainsKey(item.sCategoryName))
                            {
                                if (_vChanelCatalogMap[item.sCategoryName].ContainsKey(item.sChannelId))
                                {
                                    continue;
                                }
                                _vChanelCatalogMap[item.sCategoryName].Add(item.sChannelId, item);
                            }
                            else
                            {
                                Dictionary<string, ChannelInfo> channelMapping = new Dictionary<string, ChannelInfo>();
                                channelMapping.Add(item.sChannelId, item);
                                _vChanelCatalogMap.Add(item.sCategoryName, channelMapping);
                            }
                        }
                    }
                    // Called after the lock is released, with only the channels newly added to the
                    // id map.
                    ChannelSearchManager.Instance().InitSearchInfoList(pChannelSearchInfoList);
                }

            }
            catch (Exception ex)
            {
                try
                {
                    string sTemp = "";
                    if (sResponse.Length > 0)
                    {
                        int iMinLength = sResponse.Length> 100 ? 100 : sResponse.Length;
                        sTemp = sResponse.Substring(0, iMinLength);
                    }

                    LogHelper.LogInfo(string.Format("VideoMgr _HandleFetchChannelListResponse fail!. response:{0}",
                       sTemp));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Copies category, id, name and the comma-separated recommended tags from one JSON channel
        /// object. Absent fields stay "". Tags are trimmed and empty pieces dropped, as in the
        /// packed channel path.
        /// </summary>
        private ChannelInfo _GetChannelInfoItemByJsonObject(JObject JsObj)
        {
            if (JsObj == null)
            {
                return null;
            }
            ChannelInfo item = new ChannelInfo();
        

            string sTemp = "";
            if (_GetJsonElementDataString(JsObj, "category", ref sTemp))
            {
                item.sCategoryName = sTemp;
            }
            if (_GetJsonElementDataString(JsObj, "channel_id", ref sTemp))
            {
                item.sChannelId = sTemp;
            }
            if (_GetJsonElementDataString(JsObj, "channel_name", ref sTemp))
            {
                item.sChannelName = sTemp;
            }
            if (_GetJsonElementDataString(JsObj, "rec_tags", ref sTemp))
            {
                string sRecTags = sTemp.Trim();
                if (sRecTags.Length > 0)
                {
                    string[] tagList = sRecTags.Split(',');
                    if (tagList != null)
                    {
                        foreach (var it in tagList)
                        {
                            string sItem = it.Trim();
                            if (sItem.Length > 0)
                            {
                                item.vRecommendTags.Add(sItem);
                            }
                        }

                    }

                }
            }

            return item;
        }
        /// <summary>
        /// Requests queued but not yet finished, keyed by request id. It is locked on itself
        /// whenever it is read or written.
        /// </summary>
        private Dictionary<int, RequestThreadParam> _vHttpClientMap = new Dictionary<int, RequestThreadParam>();

        /// <summary>
        /// Lock object for _iReqId in _GetRequestId.
        /// </summary>
        private object _reqIdObj = new object();
        /// <summary>
        /// Guards only the assignment of the parsed carousel list in
        /// _HandleFetchCarouselListResponse.
        /// </summary>
        private object setCarouselListLockObj = new object();
        /// <summary>
        /// Guards both channel maps while they are rebuilt and while GetChannelList reads them.
        /// </summary>
        private object _objChannelListLock = new object();
        /// <summary>
        /// Channel id to channel; its emptiness decides whether _CheckAndFetchChannelList starts a
        /// fetch.
        /// </summary>
        private Dictionary<string, ChannelInfo> _vAllChannelInfoMap = new Dictionary<string, ChannelInfo>();
        /// <summary>
        /// Catalog or channel-set name to that group's channels, keyed by channel id.
        /// </summary>
        private Dictionary<string, Dictionary<string, ChannelInfo>> _vChanelCatalogMap = new Dictionary<string, Dictionary<string, ChannelInfo>>();

        /// <summary>
        /// Guards the four video list cache maps and the VideoListInfo objects inside them.
        /// </summary>
        private object _objVideoListLock = new object();
        /// <summary>
        /// Each map is filled once in _DoInit and afterwards only looked up; the VideoListInfo
        /// objects inside are what change.
        /// </summary>
        private Dictionary<VideoListClassType, VideoListInfo> _vUnpublishVideoInfoListInfoMap = new Dictionary<VideoListClassType, VideoListInfo>();
        private Dictionary<VideoListClassType, VideoListInfo> _vPublishVideoInfoListInfoMap = new Dictionary<VideoListClassType, VideoListInfo>();
        private Dictionary<VideoListClassType, VideoListInfo> _vModerateInfoListInfoMap = new Dictionary<VideoListClassType, VideoListInfo>();
        private Dictionary<VideoListClassType, VideoListInfo> _vPublishFailVideoInfoListInfoMap = new Dictionary<VideoListClassType, VideoListInfo>();

        /// <summary>
        /// Request ids run from 0 to kIdMaxCount - 1 before wrapping.
        /// </summary>
        private static int kIdMaxCount = 100000;

        /// <summary>
        /// Page size for the video list calls; also the divisor in the page count.
        /// </summary>
        private static int kOnePageItemCount = 20;

        /// <summary>
        /// Last issued request id; written only inside _GetRequestId.
        /// </summary>
        private int _iReqId = 0;
        /// <summary>
        /// Production base address for the main API; the constructor replaces it when FXService
        /// reports a development environment.
        /// </summary>
        private string _sDomainUrl = "https://v-api-plus.video-platform.example";//正式域名

        /// <summary>
        /// Production base address for the third-party distribution service; replaced the same way
        /// in development.
        /// </summary>
        private string _sThirdPartyAccountDomainUrl = "https://distribute-upload.video-platform.example";//第三方账号正式域名
        /// <summary>
        /// Chooses the hosts, then creates the cache entries. An exception from FXService is
        /// swallowed before _DoInit runs, leaving every cache lookup null.
        /// </summary>
        public VideoNetService()
        {
            try
            {
                // The test hosts are plain HTTP while the production ones use HTTPS.
                if (FXService.Instance.bDevEnv)
                {
                    _sDomainUrl = "http://v-test.video-platform.example";//测试域名
                    _sThirdPartyAccountDomainUrl = "http://test-distribute-upload.video-platform.example";//第三方账号测试域名

                }
               
                // Must run before any video list call, since _GetCacheVideoListInfo only looks
                // entries up and never creates them.
                _DoInit();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
