/*
 * Defines emoticon message structures that serialize through the Jce stream library, a single
 * downloader that fetches emoji files over HTTP into a temp-folder cache, and the entry points and
 * control that show the emoji picker. Each struct writes its fields in tag order in WriteTo, reads
 * the same tags back in ReadFrom, and renders them as text in Display. DownLoad merges requests
 * for the same file name under a lock and downloads on a thread-pool thread. _HandleDownloadFinish
 * then saves and unpacks the result and notifies every queued callback. A per-name failure count
 * caps how often a name is retried.
 */
namespace ZENTERIX {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;
    
    
    /// <summary>
    /// Carries one emoticon's id, name, escape text and two URLs as tags 0 to 4. WriteTo and
    /// ReadFrom use the same tag for each field, so a tag must change in both methods and on the
    /// peer together.
    /// </summary>
    public sealed class ExpressionEmoticon : JceStruct {
        
        public string sId {
            get {
                return this._sId;
            }
            set {
                this._sId = value;
            }
        }
        
        public string sName {
            get {
                return this._sName;
            }
            set {
                this._sName = value;
            }
        }
        
        public string sEscape {
            get {
                return this._sEscape;
            }
            set {
                this._sEscape = value;
            }
        }
        
        public string sUrl {
            get {
                return this._sUrl;
            }
            set {
                this._sUrl = value;
            }
        }
        
        public string sExtraUrl {
            get {
                return this._sExtraUrl;
            }
            set {
                this._sExtraUrl = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sId, 0, false);
            _os.Write(sName, 1, false);
            _os.Write(sEscape, 2, false);
            _os.Write(sUrl, 3, false);
            _os.Write(sExtraUrl, 4, false);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this.sId = _is.Read(sId, 0, false);
            this.sName = _is.Read(sName, 1, false);
            this.sEscape = _is.Read(sEscape, 2, false);
            this.sUrl = _is.Read(sUrl, 3, false);
            this.sExtraUrl = _is.Read(sExtraUrl, 4, false);
        }
        
        /// <summary>
        /// Writes each field with its name through JceDisplayer, indented by _level, as diagnostic
        /// text; it has no effect on the wire format.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sId, "sId");
            _ds.Display(sName, "sName");
            _ds.Display(sEscape, "sEscape");
            _ds.Display(sUrl, "sUrl");
            _ds.Display(sExtraUrl, "sExtraUrl");
        }
        
        /// <summary>
        /// The string backing fields start as empty strings, so a newly built object has a non-null
        /// value for every string tag.
        /// </summary>
        private string _sId = "";
        
        private string _sName = "";
        
        private string _sEscape = "";
        
        private string _sUrl = "";
        
        private string _sExtraUrl = "";
    }
    
    
    /// <summary>
    /// Names an emoticon by id together with a frame index, as tags 0 and 1.
    /// </summary>
    public sealed class ExpressionEmoticonMsg : JceStruct {
        
        private int _iFrameIdx;
        
        public string sEmoticonId {
            get {
                return this._sEmoticonId;
            }
            set {
                this._sEmoticonId = value;
            }
        }
        
        public int iFrameIdx {
            get {
                return this._iFrameIdx;
            }
            set {
                this._iFrameIdx = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sEmoticonId, 0, false);
            _os.Write(iFrameIdx, 1);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this.sEmoticonId = _is.Read(sEmoticonId, 0, false);
            this.iFrameIdx = _is.Read(iFrameIdx, 1, false);
        }
        
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sEmoticonId, "sEmoticonId");
            _ds.Display(iFrameIdx, "iFrameIdx");
        }
        
        private string _sEmoticonId = "";
    }
    
    
    /// <summary>
    /// Groups emoticons into a package with an id, name, type and cover URL; tag 4 holds the list
    /// of ExpressionEmoticon entries.
    /// </summary>
    public sealed class ExpressionEmoticonPackage : JceStruct {
        
        private int _iType;
        
        public string sPackageId {
            get {
                return this._sPackageId;
            }
            set {
                this._sPackageId = value;
            }
        }
        
        public string sName {
            get {
                return this._sName;
            }
            set {
                this._sName = value;
            }
        }
        
        public int iType {
            get {
                return this._iType;
            }
            set {
                this._iType = value;
            }
        }
        
        public string sCoverUrl {
            get {
                return this._sCoverUrl;
            }
            set {
                this._sCoverUrl = value;
            }
        }
        
        public List<ZENTERIX.ExpressionEmoticon> vEmoticon {
            get {
                return this._vEmoticon;
            }
            set {
                this._vEmoticon = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sPackageId, 0, false);
            _os.Write(sName, 1, false);
            _os.Write(iType, 2);
            _os.Write(sCoverUrl, 3, false);
            _os.Write((object)vEmoticon, 4);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this.sPackageId = _is.Read(sPackageId, 0, false);
            this.sName = _is.Read(sName, 1, false);
            this.iType = _is.Read(iType, 2, false);
            this.sCoverUrl = _is.Read(sCoverUrl, 3, false);
            // The generic argument names ExpressionEmoticon as the element type the stream decodes
            // each list entry into.
            this.vEmoticon = ((List<ZENTERIX.ExpressionEmoticon>)(_is.Read<List<ZENTERIX.ExpressionEmoticon>>(vEmoticon, 4, false)));
        }
        
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sPackageId, "sPackageId");
            _ds.Display(sName, "sName");
            _ds.Display(iType, "iType");
            _ds.Display(sCoverUrl, "sCoverUrl");
            _ds.Display(vEmoticon, "vEmoticon");
        }
        
        private string _sPackageId = "";
        
        private string _sName = "";
        
        private string _sCoverUrl = "";
        
        /// <summary>
        /// Unlike the string fields, the list has no initializer and stays null until it is set or
        /// read.
        /// </summary>
        private List<ZENTERIX.ExpressionEmoticon> _vEmoticon;
    }
    
    
    /// <summary>
    /// Requests emoticon packages for a user id, lPid and iGid, written as tags 0, 1 and 2.
    /// </summary>
    public sealed class GetExpressionEmoticonPackageReq : JceStruct {
        
        private long _lPid;
        
        private int _iGid;
        
        private ZENTERIX.UserId _tId;
        
        public ZENTERIX.UserId tId {
            get {
                return this._tId;
            }
            set {
                this._tId = value;
            }
        }
        
        public long lPid {
            get {
                return this._lPid;
            }
            set {
                this._lPid = value;
            }
        }
        
        public int iGid {
            get {
                return this._iGid;
            }
            set {
                this._iGid = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            // The cast to JceStruct selects the struct overload of Write, so the user id is
            // written as a nested structure under tag 0.
            _os.Write((JceStruct)tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iGid, 2);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this.tId = ((ZENTERIX.UserId)(_is.Read<ZENTERIX.UserId>(tId, 0, false)));
            this.lPid = _is.Read(lPid, 1, false);
            this.iGid = _is.Read(iGid, 2, false);
        }
        
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(iGid, "iGid");
        }
    }
    
    
    /// <summary>
    /// Returns a message string as tag 0, the package list as tag 1 and a list of strings as tag 2;
    /// both lists start null.
    /// </summary>
    public sealed class GetExpressionEmoticonPackageRsp : JceStruct {
        
        private List<ZENTERIX.ExpressionEmoticonPackage> _vPackage;
        
        private List<string> _vAvailable;
        
        public string sMessage {
            get {
                return this._sMessage;
            }
            set {
                this._sMessage = value;
            }
        }
        
        public List<ZENTERIX.ExpressionEmoticonPackage> vPackage {
            get {
                return this._vPackage;
            }
            set {
                this._vPackage = value;
            }
        }
        
        public List<string> vAvailable {
            get {
                return this._vAvailable;
            }
            set {
                this._vAvailable = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sMessage, 0, false);
            _os.Write((object)vPackage, 1);
            _os.Write((object)vAvailable, 2);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this.sMessage = _is.Read(sMessage, 0, false);
            this.vPackage = ((List<ZENTERIX.ExpressionEmoticonPackage>)(_is.Read<List<ZENTERIX.ExpressionEmoticonPackage>>(vPackage, 1, false)));
            this.vAvailable = ((List<string>)(_is.Read<List<string>>(vAvailable, 2, false)));
        }
        
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(vPackage, "vPackage");
            _ds.Display(vAvailable, "vAvailable");
        }
        
        private string _sMessage = "";
    }
    
    
    /// <summary>
    /// Sends one emoticon by id, reusing the user-id and lPid tags 0 and 1 of the package request
    /// and placing the id at tag 2.
    /// </summary>
    public sealed class SendExpressionEmoticonReq : JceStruct {
        
        private long _lPid;
        
        private ZENTERIX.UserId _tId;
        
        public ZENTERIX.UserId tId {
            get {
                return this._tId;
            }
            set {
                this._tId = value;
            }
        }
        
        public long lPid {
            get {
                return this._lPid;
            }
            set {
                this._lPid = value;
            }
        }
        
        public string sEmoticonId {
            get {
                return this._sEmoticonId;
            }
            set {
                this._sEmoticonId = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write((JceStruct)tId, 0);
            _os.Write(lPid, 1);
            _os.Write(sEmoticonId, 2, false);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this.tId = ((ZENTERIX.UserId)(_is.Read<ZENTERIX.UserId>(tId, 0, false)));
            this.lPid = _is.Read(lPid, 1, false);
            this.sEmoticonId = _is.Read(sEmoticonId, 2, false);
        }
        
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(sEmoticonId, "sEmoticonId");
        }
        
        private string _sEmoticonId = "";
    }
}

namespace Zenterix.WatchFrame.EmojiView
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using Zenterix.Converter;
    using Zenterix.MessageBus;
    using Zenterix.MessageBus.CmdLog;
    using static Zenterix.MessageBus.NetImpl;
    using SevenZip;
    
    
    /// <summary>
    /// Pairs a completion callback with the caller's parameter; _HandleDownloadFinish calls
    /// callBackAction with the success flag and callBackParam.
    /// </summary>
    public class CallBackClass
    {
        
        public Action<bool, Object> callBackAction;
        
        public Object callBackParam;
    }
    
    /// <summary>
    /// A single downloader for the whole process, created lazily through Instance. Creating it
    /// starts a one-off cache cleanup and passes the small and big emoji folders to the converters.
    /// </summary>
    public class DownloadHelper
    {
        
        /// <summary>
        /// Creates the instance on the first call; because the constructor is private, this is the
        /// only way to obtain one.
        /// </summary>
        public static DownloadHelper Instance()
        {
            if ((null == _instance))
            {
                _instance = new DownloadHelper();
            }
            return _instance;
        }
        
        private Object _lockObj = new object();
        
        /// <summary>
        /// Maps a file name to the callbacks waiting for its download. DownLoad adds the entry
        /// before it queues the work, and _HandleDownloadFinish removes it.
        /// </summary>
        private Dictionary<string, List<CallBackClass>> _vDictDownloadFinshCallBack = new Dictionary<string, List<CallBackClass>>();
        
        /// <summary>
        /// Counts failures per file name. Once the count reaches TryDownloadTime, DownLoad ignores
        /// further requests for that name; a success removes the entry.
        /// </summary>
        private Dictionary<string, int> _vDownloadFailedTime = new Dictionary<string, int>();
        
        /// <summary>
        /// Maximum number of failed attempts per file name: 2 by default, and 1 in the test
        /// environment as set by the constructor.
        /// </summary>
        private int TryDownloadTime = 2;
        
        /// <summary>
        /// Name of the marker file written last into an unpacked big-emoji folder; a folder counts
        /// as complete only when this file is present.
        /// </summary>
        private string kBigEmojiCfgFileName = "cfg";
        
        /// <summary>
        /// Serializes callback calls across all downloads, so callbacks from two finished downloads
        /// never run at the same time.
        /// </summary>
        private Object _callbackLock = new object();
        
        private DownloadHelper()
        {
            // Sets a process-wide limit on HTTP connections per endpoint, so it also affects all
            // other HTTP code in the process.
            System.Net.ServicePointManager.DefaultConnectionLimit = 50;
            // Queues the background pruning of the small-emoji cache; it runs once, because the
            // constructor runs once.
            CleanLocalFileCache();
            EmojiConverter.SetSmallEmojiStorgePath(vPath[1]);
            LocalPathToImageConvertForDynamicEmoji.SetBigEmojiStorgePath(vPath[2]);
            if (Impl.IsTestEnviroment())
            {
                TryDownloadTime = 1;
            }
        }
        
        /// <summary>
        /// Fetches sUrl into the eType cache under fileName, unless the content is already cached,
        /// the name has failed too often, or a download for it is already running. The callback
        /// fires later on a thread-pool thread with the success flag and CallBackParam.
        /// </summary>
        public void DownLoad(EmojiType eType, string sUrl, string fileName, Object CallBackParam, Action<bool, Object> CallBackAction)
        {
            lock (_lockObj)
            {
                // An empty URL is dropped without calling the callback.
                if (0 >= sUrl.Length)
                {
                    return;
                }
                //检查sUrl有没有合法的URL，避免发送恶意攻击
                if (!System.Uri.IsWellFormedUriString(sUrl, System.UriKind.Absolute))
                {
                    return;
                }
                // Rejects file names that resolve outside the type's cache folder, such as names
                // with .. segments. An empty name is also rejected, because it resolves to the
                // folder itself.
                if (!IsUnderFolder(GetTempPath(eType), Path.Combine(GetTempPath(eType), fileName)))
                {
                    return;
                }
                //第二个条件是预防加载完成,但还未清空的pngName
                if (_vDictDownloadFinshCallBack.ContainsKey(fileName) && null == CallBackAction)
                {
                    return;
                }
                // Example with TryDownloadTime 2: after two failed downloads of the same name,
                // every later call returns here and its callback is never called.
                if (_vDownloadFailedTime.ContainsKey(fileName) && _vDownloadFailedTime[fileName] >= TryDownloadTime)
                {
                    return;
                }
                // Content that is already cached returns here and does not call CallBackAction.
                if (this.CheckEmojiDirectoryExist(fileName, eType))
                {
                    return;
                }
                try
                {
                    // The first request for a name creates the waiting list and goes on to start
                    // the download, even when it has no callback. Later requests only add their
                    // callback and return, so one HTTP fetch serves every caller. Example: two
                    // calls for a.png with callbacks A and B make one request, and on completion A
                    // runs, then B.
                    if (!_vDictDownloadFinshCallBack.ContainsKey(fileName))
                    {
                        _vDictDownloadFinshCallBack.Add(fileName, new List<CallBackClass>());
                        if (null != CallBackAction)
                        {
                            _vDictDownloadFinshCallBack[fileName].Add(new CallBackClass() { callBackAction = CallBackAction, callBackParam = CallBackParam });
                        }
                    }
                    else
                    {
                        if (null != CallBackAction)
                        {
                            _vDictDownloadFinshCallBack[fileName].Add(new CallBackClass() { callBackAction = CallBackAction, callBackParam = CallBackParam });
                        }
                        return;
                    }
                }
                catch
                {
                }
            }
            // The download runs on a pool thread after _lockObj has been released, so the lock is
            // never held during network I/O.
            ThreadPool.QueueUserWorkItem(new WaitCallback(obj =>
            {
                bool bSuccess = false;
                string sLogInfo = "EmojiView DownloadHelper Download Failed ";
                MemoryStream ms = new MemoryStream();
                byte[] bytes = null;
                Stream stream = null;
                try
                {
                    var httpRequest = (HttpWebRequest)WebRequest.Create(sUrl);
                    // Timeout limits GetResponse to 3000 ms; reading the body is governed
                    // separately by the request's ReadWriteTimeout.
                    httpRequest.Timeout = 3000;
                    using (var httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                    if (null != httpResponse)
                    {
                        long fileSize = httpResponse.ContentLength;
                        int statusCode = (int)httpResponse.StatusCode;
                        // Accepts only status codes 200 to 299, because statusCode / 100 == 2 (204
                        // / 100 = 2, while 304 / 100 = 3), and only a length other than zero. An
                        // unknown length of -1 still passes.
                        if (fileSize != 0 && statusCode / 100 == 2)
                        {
                            stream = httpResponse.GetResponseStream();
                            if (null != stream)
                            {
                                // Copies the body in 8 KB chunks into the memory stream until Read
                                // returns 0 at the end of the stream.
                                byte[] tempbytes = new byte[8192];
                                int count = stream.Read(tempbytes, 0, tempbytes.Length);
                                while (count > 0)
                                {
                                    ms.Write(tempbytes, 0, count);
                                    count = stream.Read(tempbytes, 0, tempbytes.Length);
                                }
                                stream.Close();
                                bytes = ms.ToArray();
                                bSuccess = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    sLogInfo += ex.Message.ToString();
                    try
                    {
                        if (null != stream)
                        {
                            stream.Close();
                        }
                    }
                    catch { }
                    TafLog d = new TafLog(sLogInfo, true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
                }
                // Called after both success and failure, because it updates the failure count and
                // releases every callback waiting on fileName.
                _HandleDownloadFinish(bSuccess, fileName, bytes, CallBackParam, eType);

                // A failure without an exception, such as a zero length or a non-2xx status, is
                // logged here with only the base message.
                if (!bSuccess)
                {
                    TafLog d = new TafLog(sLogInfo, true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(d);
                }
            }), null);
        }
        
        /// <summary>
        /// Reports whether content for fileName is already cached. For Small, the file itself must
        /// exist. For Big, the folder must exist, contain the cfg marker and hold more than one
        /// file, so a folder with only the marker counts as missing. Any IO exception gives false.
        /// </summary>
        private bool CheckEmojiDirectoryExist(string fileName, EmojiType eType)
        {
            try
            {
                string LocalPackage = Path.Combine(GetTempPath(eType), fileName);
                if (eType == EmojiType.Small)
                {
                    //是小表情，则缓存文件是表情本身
                    if (File.Exists(LocalPackage))
                    {
                        return true;
                    }
                }
                else if (eType == EmojiType.Big)
                {
                    //是大表情，则缓存文件是个文件夹，还需要查看这个文件夹有文件
                    if (Directory.Exists(LocalPackage) && File.Exists(Path.Combine(LocalPackage, kBigEmojiCfgFileName)) && Directory.GetFiles(LocalPackage).Count() > 1)
                        return true;
                }
            }
            catch { }
            return false;
        }
        
        /// <summary>
        /// Builds the cache folder for eType under the user's temp directory, picking the vPath
        /// entry by the enum's integer value. It creates the folder if missing, so callers can
        /// write into the result directly.
        /// </summary>
        private string GetTempPath(EmojiType eType)
        {
            string path = Path.Combine(Path.GetTempPath(), vPath[(int)eType]);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
        
        /// <summary>
        /// Writes bytes to CachePath plus _tmp and then renames the file, so a partly written file
        /// never appears under the final name that CheckEmojiDirectoryExist tests. A leftover _tmp
        /// file is deleted first. If CachePath already exists, File.Move throws and the outer catch
        /// returns false.
        /// </summary>
        private bool SaveCacheToLocalFile(string CachePath, byte[] bytes)
        {
            try
            {
                string newPath = CachePath + "_tmp"; ;
                if (File.Exists(newPath))
                {
                    File.Delete(newPath);
                }
                FileStream file = null;
                try
                {
                    file = new FileStream(newPath, FileMode.Create);
                    file.Write(bytes, 0, bytes.Length);
                    file.Close();
                }
                catch (Exception)
                {
                    if (null != file)
                    {
                        file.Close();
                    }
                    return false;
                }
                File.Move(newPath, CachePath);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        
        /// <summary>
        /// On success, saves the bytes and, for Big, unpacks them. In every case it then updates
        /// the failure count, takes the waiting callbacks out of the dictionary and calls them with
        /// the final success flag.
        /// </summary>
        private void _HandleDownloadFinish(bool bSuccess, string fileName, byte[] bytes, Object callBackParam, EmojiType eType)
        {
            try
            {
                if (0 >= fileName.Length)
                {
                    return;
                }
                if (bSuccess)
                {
                    string LocalPackage = "";
                    if (eType == EmojiType.Small)
                    {
                        LocalPackage = Path.Combine(GetTempPath(eType), fileName);
                    }
                    else if (eType == EmojiType.Big)
                    {
                        // A Big archive gets a file-time suffix, so its path never matches the
                        // folder named fileName that it unpacks into. Example: pack1 is saved as
                        // pack1 followed by the digits of the current file time.
                        LocalPackage = Path.Combine(GetTempPath(eType), fileName + DateTime.Now.ToFileTime().ToString());
                    }
                    //保存到本地缓存
                    if (SaveCacheToLocalFile(LocalPackage, bytes) && UnCompressPackage(fileName, LocalPackage, eType))
                    {
                        // Saving and unpacking must both succeed. For Small, UnCompressPackage
                        // returns true at once, so the save alone decides the result.
                        bSuccess = true;
                    }
                    else
                    {
                        bSuccess = false;
                    }
                    // 不论是否成功解压，移除该文件
                    if (eType == EmojiType.Big)
                    {
                        try
                        {
                            if (File.Exists(LocalPackage))
                            {
                                File.Delete(LocalPackage);
                            }
                        }
                        catch { }
                    }
                }
                List<CallBackClass> vAction = null;
                lock (_lockObj)
                {
                    do
                    {
                        try
                        {
                            if (!bSuccess)
                            {
                                if (!_vDownloadFailedTime.ContainsKey(fileName))
                                {
                                    _vDownloadFailedTime.Add(fileName, 1);
                                }
                                else
                                {
                                    _vDownloadFailedTime[fileName]++;
                                }
                            }
                            if (bSuccess)
                            {
                                if (_vDownloadFailedTime.ContainsKey(fileName))
                                {
                                    _vDownloadFailedTime.Remove(fileName);
                                }
                            }
                            // Removing the entry lets a later DownLoad for the same name start a
                            // new fetch; callbacks registered after this point belong to that new
                            // download.
                            if (_vDictDownloadFinshCallBack.ContainsKey(fileName))
                            {
                                vAction = _vDictDownloadFinshCallBack[fileName];
                                _vDictDownloadFinshCallBack.Remove(fileName);
                            }
                        }
                        catch { }
                    } while (false);
                }
                if (null != vAction)
                {
                    // Callbacks run after _lockObj is released, so they may call DownLoad again.
                    // If one callback throws, the loop ends, the remaining callbacks are skipped
                    // and the outer catch logs the error.
                    lock (_callbackLock)
                    {
                        foreach (CallBackClass callback in vAction)
                        {
                            callback.callBackAction(bSuccess, callback.callBackParam);
                        }
                    }
                }
            }
            catch (Exception e) { TafLog d = new TafLog("EmojiView DownloadHelper _HandleDownloadFinish error " + e.Message, true); Zenterix.MessageBus.CommImpl.Impl.PostMessage(d); }
        }
        
        /// <summary>
        /// A static lock, so only one archive is extracted at a time.
        /// </summary>
        private static Object UncompressLock = new object();
        
        /// <summary>
        /// Small emojis are stored exactly as downloaded, so only Big packages are extracted, into
        /// the folder named fileName in the big cache.
        /// </summary>
        private bool UnCompressPackage(string fileName, string LocalPackage, EmojiType eType)
        {
            if (eType == EmojiType.Small)
            {
                //是小表情，则缓存文件是表情本身
                //所以不需要解压缩
                return true;
            }
            string UncompressTo = Path.Combine(GetTempPath(eType), fileName);
            return UnCompressPackage(LocalPackage, UncompressTo);
        }
        
        /// <summary>
        /// Extracts PackageFrom into a sibling _tmp folder, moves or merges that folder into
        /// UncompressTo, and writes the cfg marker last. A target that already has the marker
        /// counts as done. Any failure is logged and returns false.
        /// </summary>
        private bool UnCompressPackage(string PackageFrom, string UncompressTo)
        {
            try
            {
                string versionInExistPath = Path.Combine(UncompressTo, kBigEmojiCfgFileName);
                if (Directory.Exists(UncompressTo) && File.Exists(versionInExistPath))
                {
                    return true;
                }
                // Strips one trailing separator or listed character, so appending _tmp creates a
                // sibling folder rather than a subfolder. Example: C:\x\pack\ becomes C:\x\pack,
                // and the temp folder becomes C:\x\pack_tmp.
                UncompressTo = FixPath(UncompressTo);
                string tmpUncompressTo = UncompressTo + "_tmp";
                // Removes a temp folder left by an earlier attempt, so its stale files are not
                // merged in.
                if (Directory.Exists(tmpUncompressTo))
                {
                    DirectoryInfo di = new DirectoryInfo(tmpUncompressTo);
                    di.Delete(true);
                }
                lock (UncompressLock)
                {
                    try
                    {
                        SevenZipExtractor Extractor = new SevenZipExtractor(PackageFrom);
                        // Extracts only if every entry path resolves inside the temp folder.
                        // Otherwise nothing is extracted and the temp folder is never created, so
                        // the move or delete below throws and the method returns false.
                        bool bEntriesInside = Extractor.ArchiveFileData.All(entry => IsUnderFolder(tmpUncompressTo, Path.Combine(tmpUncompressTo, entry.FileName)));
                        if (bEntriesInside)
                        {
                            Extractor.ExtractArchive(tmpUncompressTo);
                        }
                        Extractor.Dispose();
                    }
                    catch { return false; }
                }
                if (!Directory.Exists(UncompressTo))
                {
                    Directory.Move(tmpUncompressTo, UncompressTo);
                }
                else
                {
                    // When the target already exists without a marker, files are merged in without
                    // overwriting existing ones, and the temp folder is then removed.
                    DirectoryCopy(tmpUncompressTo, UncompressTo);
                    Directory.Delete(tmpUncompressTo, true);
                }
                // The marker is created last, so both this method and CheckEmojiDirectoryExist
                // treat a folder without it as incomplete.
                if (!File.Exists(versionInExistPath))
                {
                    FileStream Stream = File.Create(versionInExistPath);
                    if (null != Stream)
                    {
                        Stream.Close();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                TafLog b = new TafLog(e.Message, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(b);
            }
            return false;
        }
        
        /// <summary>
        /// Recursively copies files and subfolders into destDirName, creating folders as needed and
        /// skipping any file that already exists there. A missing source returns without copying;
        /// an error is logged and stops the copy.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(sourceDirName);
                if (!dir.Exists)
                {
                    return;
                }
                DirectoryInfo[] dirs = dir.GetDirectories();
                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                }
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    string temppath = Path.Combine(destDirName, file.Name);
                    if (!File.Exists(temppath))
                    {
                        file.CopyTo(temppath, false);
                    }
                }
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath);
                }
            }
            catch (Exception e) { TafLog a = new TafLog(e.Message, false); Zenterix.MessageBus.CommImpl.Impl.PostMessage(a); }
        }
        
        /// <summary>
        /// Checks that path, once made absolute, lies strictly inside folder, comparing
        /// case-insensitively. The added separator keeps siblings with a shared prefix out: with
        /// folder C:\t\a, the path C:\t\ab\x fails because the root is C:\t\a\. The folder itself
        /// also fails, since its full path lacks the trailing separator. A path that makes
        /// GetFullPath throw returns false.
        /// </summary>
        private static bool IsUnderFolder(string folder, string path)
        {
            try
            {
                string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Removes a single trailing character from the listed set, so a path ending in two such
        /// characters keeps the earlier one. An empty string is returned unchanged.
        /// </summary>
        private string FixPath(string orgPath)
        {
            if (orgPath.Length < 1)
            {
                return orgPath;
            }
            char endChar = orgPath[orgPath.Length - 1];
            if (endChar == '\\' || endChar == '/' || endChar == '?' || endChar == '*' || endChar == '"' || endChar == '|' || endChar == '<' || endChar == '>')
            {
                return orgPath.Substring(0, orgPath.Length - 1);
            }
            return orgPath;
        }
        
        /// <summary>
        /// After a 5-second delay, prunes the small-emoji cache only when it holds at least 300
        /// files, deleting files last written 15 or more days ago. Big-emoji folders are never
        /// touched. Example: 299 files of any age are all kept, while 300 files of which 40 are 20
        /// days old leave 260.
        /// </summary>
        private void CleanLocalFileCache()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(obj =>
            {
                try
                {
                    System.Threading.Thread.Sleep(5000);
                    if (!Directory.Exists(this.GetTempPath(EmojiType.Small)))
                    {
                        return;
                    }
                    DirectoryInfo di = new DirectoryInfo(this.GetTempPath(EmojiType.Small));
                    List<FileInfo> vLocalFile = di.GetFiles().ToList();
                    if (vLocalFile.Count < 300)
                    {
                        return;
                    }
                    foreach (FileInfo localFile in vLocalFile)
                    {
                        if (DateTime.Now.Subtract(localFile.LastWriteTime).TotalDays >= 15)
                        {
                            try
                            {
                                localFile.Delete();
                            }
                            catch { }
                        }
                    }
                }
                catch { }
            }), null);
        }
        
        /// <summary>
        /// Relative cache folders under the system temp path: index 0 is the root, 1 the small
        /// emojis and 2 the big emojis. GetTempPath picks an entry by casting EmojiType to int, and
        /// the constructor passes entries 1 and 2 to the converters.
        /// </summary>
        public static List<string> vPath = new List<string>() { "zenterix_pc\\Cache\\ZenterixEmoji", "zenterix_pc\\Cache\\ZenterixEmoji\\SmallEmoji", "zenterix_pc\\Cache\\ZenterixEmoji\\BigEmojiNew" };
        
        private static DownloadHelper _instance = null;
    }
    
    /// <summary>
    /// Static entry points for the host: creating and placing the view, starting the emoji request
    /// and registering the update handler.
    /// </summary>
    public class EmojiImpl
    {
        
        private static EmojiLayout _view;
        
        /// <summary>
        /// Returns a new EmojiLayout on each call, separate from the shared instance that
        /// ViewInstance returns.
        /// </summary>
        public static System.Windows.FrameworkElement CreateView()
        {
            return new EmojiLayout();
        }
        
        public static EmojiLayout ViewInstance()
        {
            if ((null == _view))
            {
                _view = new EmojiLayout();
            }
            return _view;
        }
        
        /// <summary>
        /// Places the shared view in gr, first detaching it from a previous Grid parent, because a
        /// WPF element can have only one logical parent. If the current parent is not a Grid, the
        /// as cast gives null, the exception is swallowed and the view stays where it was.
        /// </summary>
        public static void CreateView(System.Windows.Controls.Grid gr)
        {
            try
            {
                if ((null == ViewInstance().Parent))
                {
                    gr.Children.Add(ViewInstance());
                }
                else if ((ViewInstance().Parent != gr))
                {
                    (ViewInstance().Parent as System.Windows.Controls.Grid).Children.Remove(ViewInstance());
                    gr.Children.Add(ViewInstance());
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Passes the ids to the shared view model's request; any exception is swallowed.
        /// </summary>
        public static void DoStart(Int64 lPid, Int32 iGameId)
        {
            try
            {
                Zenterix.WatchFrame.EmojiView.ViewModel.EmojiViewModel.Instance().ReqEmojiInfo(lPid, iGameId);
            }
            catch { }
        }
        
        /// <summary>
        /// Builds a new map on each call from a command id to the view model's update handler; if
        /// getting the view model throws, the map comes back empty.
        /// </summary>
        public static Dictionary<Int64, System.Action<Int64, List<byte>>> GetRegisterList()
        {
            Dictionary<Int64, System.Action<Int64, List<byte>>> registerList = new Dictionary<Int64, System.Action<Int64, List<byte>>>();
            try
            {
                registerList.Add(1421L, Zenterix.WatchFrame.EmojiView.ViewModel.EmojiViewModel.Instance().DoOnExpressionEmoticonUpdate);
            }
            catch
            {
            }
            return registerList;
        }
    }
}
namespace Zenterix.WatchFrame.EmojiView {
    public partial class EmojiLayout : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Created once per layout and reused by every click, which shows the same window again
        /// rather than creating a new one.
        /// </summary>
        private EmojiPopWindow emojiPopWnd;
        
        private Zenterix.WatchFrame.EmojiView.ViewModel.EmojiViewModel vm;
        
        public EmojiLayout() {
            this.InitializeComponent();
            // Takes the shared view model instance, so every EmojiLayout works with the same
            // state.
            this.vm = Zenterix.WatchFrame.EmojiView.ViewModel.EmojiViewModel.Instance();
            this.emojiPopWnd = new EmojiPopWindow();
            // Assigned again in Emoji_Click, because GetWindow finds a window only once the
            // control has been placed in one.
            this.emojiPopWnd.Owner = System.Windows.Window.GetWindow(this);
        }
        
        /// <summary>
        /// Opens the popup above the emoji button; if the user is not logged in, it instead posts a
        /// request for the login window and stops.
        /// </summary>
        private void Emoji_Click(object sender, System.Windows.RoutedEventArgs e) {
            try {
                if (!global::MsgBus.CenterInfo.Instance().bLogined) {
                    Zenterix.MessageBus.CmdLogin.ReqLoginWnd logwnd = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(logwnd);
                    return;
                }
                if ((null == this.emojiPopWnd)) {
                    return;
                }
                // PointToScreen returns device pixels, while a window's Left and Top are in
                // device-independent units, hence the division by the value from GetDPI.
                System.Windows.Point ptBtn = this.emojiBtn.PointToScreen(new System.Windows.Point(0, 0));
                this.emojiPopWnd.Owner = System.Windows.Window.GetWindow(this);
                double zoomScale = Zenterix.Utility.SystemInfo.DeviceInfo.GetDPI();
                // Centers the popup on the button's left edge, shifts it right by a fixed 161
                // units, and lines up the popup's bottom with the button's top. Example: ptBtn
                // (960, 900), scale 1.5 and a 300 by 400 popup give Left 960 / 1.5 − 150 + 161 =
                // 651 and Top 900 / 1.5 − 400 = 200.
                this.emojiPopWnd.Left = ((ptBtn.X / zoomScale) - (this.emojiPopWnd.Width / 2)) + 161.0;
                this.emojiPopWnd.Top = ((ptBtn.Y / zoomScale) - this.emojiPopWnd.Height);
                this.emojiPopWnd.Show();
                this.emojiPopWnd.Focus();
            }
            catch (System.Exception ex) {
                Zenterix.Utility.DebugInfo.DebugView.WriteLine(ex.Message);
            }
        }
    }
}
