/*
 * Drives an order appeal window for both the customer and the master side of an order.
 * ReqOrderInfo must run first: its network callback stores the order id, both uids and
 * bIsCustomer, picks the view type and editability from the order status, and fills the picture
 * list on the UI thread. Each picture the user adds starts its own thread-pool upload as a
 * multipart POST, and the returned file URL is kept on the item. SubmitCmd validates on the UI
 * thread, then DoSubmit on a pool thread refuses while uploads are pending or failed, and sends
 * either a customer complaint or a master response built from the reason, the phone and the
 * uploaded URLs. HandleSubmitRspRet closes the window on success and shows the server's message
 * otherwise.
 */
extern alias order;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.JiaoYou.RoomOrderModule.Viwer;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWin;
using static Zenterix.MessageBus.CommImpl;
using MsgBus;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Wup;
using NetImpl = Zenterix.MessageBus.NetImpl;
using ACCTRequestComplainReq = order::ZENTERIX.ACCTRequestComplainReq;
using ACCTRequestComplainRsp = order::ZENTERIX.ACCTRequestComplainRsp;
using ACGetOrderDetailReq = order::ZENTERIX.ACGetOrderDetailReq;
using ACGetOrderDetailRsp = order::ZENTERIX.ACGetOrderDetailRsp;
using ACMTResponseComplainReq = order::ZENTERIX.ACMTResponseComplainReq;
using ACMTResponseComplainRsp = order::ZENTERIX.ACMTResponseComplainRsp;
using ACCommRsp = order::ZENTERIX.ACCommRsp;
using ACUserComplainInfo = order::ZENTERIX.ACUserComplainInfo;

namespace Zenterix.JiaoYouOrder.ViewModel
{
    /// <summary>
    /// One class serves both sides of an order; bIsCustomer, set from the order detail, picks which
    /// stored complaint record is shown and which request SubmitCmd sends.
    /// </summary>
    public class GuruOrderApealVM : ViewModelBase
    {
        /// <summary>
        /// One tile in the picture list: either the single add-picture placeholder (iItemType 1) or
        /// a chosen image (iItemType 0, the default) whose upload progress and state are bindable.
        /// </summary>
        public class ApealPicItem : ViewModelBase
        {
            /// <summary>
            /// New items start in init; upload moves them to uploading and then to success, failt
            /// or file_not_exist; stop is set only by stopUpload and ends the send loop in
            /// DoPostRequest.
            /// </summary>
            public enum UPLOAD_STATE
            {
                init = 0,
                success = 1, //上传成功 
                uploading = 2,// 上传中
                failt = 3, // 上传失败
                stop = 4, //上传停止
                file_not_exist = 5,// 文件不存在 
            }

            /// <summary>
            /// Local path of a chosen file, or the testimony string when the item is rebuilt from
            /// an existing complaint record; for chosen files it is also the key in
            /// dictLocalPicPath.
            /// </summary>
            public string sPath { get; set; } = "";

            /// <summary>
            /// 0 for a picture and 1 for the add-picture tile; validation, DoSubmit and both submit
            /// methods look only at items with 0.
            /// </summary>
            public int iItemType { get; set; }

            /// <summary>
            /// 文件服务器文件名，如果是读取的是本地文件，为完整目录
            /// </summary>
            public string sFileUrl { get; set; } = "";

            /// <summary>
            /// Reset to 0 at the start of each send and grown by every chunk written, so it counts
            /// the whole multipart body, not just the file bytes.
            /// </summary>
            private long _lUpdateLength;
            public long lUpdateLength
            {
                get { return _lUpdateLength; }
                set { Set(ref _lUpdateLength, value); }
            }

            /// <summary>
            /// Set from FileInfo when the file is chosen; lUpdateLength can end above this value
            /// because it also counts the form fields and part headers.
            /// </summary>
            public long _lFileLength;
            public long lFileLength
            {
                get { return _lFileLength; }
                set { Set(ref _lFileLength, value); }
            }

            /// <summary>
            /// Written by the upload thread and by stopUpload, and read by the chunk loop and by
            /// DoSubmit to decide whether submitting may go on.
            /// </summary>
            public UPLOAD_STATE _iUploadState;
            public UPLOAD_STATE iUploadState
            {
                get { return _iUploadState; }
                set { Set(ref _iUploadState, value); }
            }

            /// <summary>
            /// Only changes the state; the chunk loop in DoPostRequest checks it before each
            /// 8192-byte write and stops writing once it is no longer uploading.
            /// </summary>
            public void stopUpload()
            {
                iUploadState = UPLOAD_STATE.stop;
            }

            /// <summary>
            /// Builds the whole multipart/form-data body in memory (three text fields uid, token
            /// and tokenType, then one file part named Picture), POSTs it in 8192-byte chunks and
            /// returns the response text; every failure path returns an empty string, which upload
            /// treats as a failed upload.
            /// </summary>
            private string DoPostRequest(string sFilePath)
            {
                string sRspText = "";
                try
                {
                    // Credentials come from the current user session, and each pair becomes its
                    // own form-data part.
                    Dictionary<string, string> extraParamDic = new Dictionary<string, string>
                    {
                        { "uid", CenterInfo.Instance().UserId().lUid.ToString() },
                        { "token", CenterInfo.Instance().UserId().sToken },
                        { "tokenType", CenterInfo.Instance().UserId().iTokenType.ToString() },
                    };
                    // Ten dashes followed by a fresh GUID in N format (32 hex digits) make a
                    // boundary that is unlikely to occur inside the image bytes.
                    string boundary = string.Format("----------{0:N}", Guid.NewGuid()); // 分隔符
                    string contentType = "multipart/form-data; boundary=" + boundary; // 请求头中的参数
                    Stream postStream = new MemoryStream(); // 创建一个Stream
                    // Despite its name the flag turns true after the first part is written, so
                    // CRLF is written before every text part except the first one.
                    bool isFirstLine = false;

                    // 添加其他自定义表单参数
                    foreach (KeyValuePair<string, string> kv in extraParamDic)
                    {
                        if (isFirstLine)
                        {
                            postStream.Write(System.Text.Encoding.UTF8.GetBytes("\r\n"), 0, System.Text.Encoding.UTF8.GetByteCount("\r\n"));
                        }
                        isFirstLine = true;

                        string tempStr_1 = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}", boundary, kv.Key, kv.Value);
                        postStream.Write(System.Text.Encoding.UTF8.GetBytes(tempStr_1), 0, System.Text.Encoding.UTF8.GetByteCount(tempStr_1));
                    }

                    // Ends the last text part's value so the file part header starts on its own
                    // line.
                    postStream.Write(System.Text.Encoding.UTF8.GetBytes("\r\n"), 0, System.Text.Encoding.UTF8.GetByteCount("\r\n"));


                    // Example: a path ending in "a.png" gives extension ".png", a sent file name
                    // of the current time plus ".png", and after stripping the dot a content type
                    // of "image/png"; a file with no extension gets "image/".
                    string sFileExt = Path.GetExtension(sFilePath);
                    string sFileName = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + sFileExt;
                    // The dot is stripped only when something follows it.
                    if (sFileExt.Length > 1)
                    {
                        sFileExt = sFileExt.Substring(1);
                    }
                    string sContentType = "image/" + sFileExt;
                    // 获取通过分隔符的文件表单参数
                    string filePartHeader = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n",
                        boundary,
                        "Picture",
                        sFileName,
                        sContentType);
                    postStream.Write(System.Text.Encoding.UTF8.GetBytes(filePartHeader), 0, System.Text.Encoding.UTF8.GetByteCount(filePartHeader));

                    //读取文件
                    FileInfo fInfo = new FileInfo(sFilePath);
                    // The whole file is read into one array sized by its length and appended after
                    // the part header.
                    FileStream fs = new FileStream(sFilePath, FileMode.Open, FileAccess.Read);
                    byte[] arrayByte = new byte[fInfo.Length];
                    BinaryReader reader = new BinaryReader(fs);
                    reader.Read(arrayByte, 0, (int)fInfo.Length);
                    reader.Close();
                    postStream.Write(arrayByte, 0, arrayByte.Length);

                    // The closing boundary with two trailing dashes marks the end of the multipart
                    // body.
                    string footer = "\r\n--" + boundary + "--\r\n";
                    postStream.Write(System.Text.Encoding.UTF8.GetBytes(footer), 0, System.Text.Encoding.UTF8.GetByteCount(footer));

                    // 重置流位置
                    postStream.Position = 0;
                    // 将Stream转化为byte[]
                    byte[] formData = new byte[postStream.Length];
                    // The Position reset above is required; otherwise Read would start at the end
                    // of the stream and copy nothing into formData.
                    postStream.Read(formData, 0, formData.Length);
                    postStream.Close();

                    // 创建一个HttpWebRequest请求
                    string sUploadFileUrl = "https://files.example/index.php?m=ComplayApi&do=uploadFile";
                    // The test environment flag switches the upload host; the path and query are
                    // the same in both cases.
                    if (NetImpl.Impl.IsTestEnviroment())
                    {
                        sUploadFileUrl = "https://test.files.example/index.php?m=ComplayApi&do=uploadFile";
                    }
                    HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(sUploadFileUrl);
                    webReq.Method = "POST";
                    // 20000 ms limit in milliseconds for getting the request stream and the
                    // response.
                    webReq.Timeout = 20000;
                    webReq.ContentType = contentType;
                    long iLen = formData.Length;
                    // ContentLength is set to the exact size of the prepared body before the
                    // request stream is opened.
                    webReq.ContentLength = iLen;

                    Stream stm = null;
                    try
                    {
                        // 文件开始上传
                        stm = webReq.GetRequestStream();
                        if (stm == null)
                        {
                            return sRspText;
                        }
                        // Example: a 20000-byte body is written as 8192, 8192 and then 3616 bytes,
                        // since the last chunk is trimmed to what is left, and lUpdateLength ends
                        // at 20000.
                        int iBeginPos = 0;
                        lUpdateLength = 0;
                        int iLenPerUpload = 8192;
                        // The loop also ends early when the item's state leaves uploading, as
                        // after stopUpload.
                        while (iBeginPos < iLen && iUploadState == UPLOAD_STATE.uploading)
                        {
                            if (iBeginPos + iLenPerUpload > iLen)
                            {
                                iLenPerUpload = (int)(iLen - iBeginPos);
                            }
                            stm.Write(formData, iBeginPos, iLenPerUpload);
                            iBeginPos += iLenPerUpload;
                            lUpdateLength += iLenPerUpload;
                        }
                        // Closing the request stream ends the body before GetResponse reads the
                        // reply.
                        stm.Close();
                        stm = null;


                        // 获取Response
                        HttpWebResponse response = (HttpWebResponse)webReq.GetResponse();
                        if (response == null)
                        {
                            return sRspText;
                        }
                        Stream respStream = response.GetResponseStream();
                        if (respStream == null)
                        {
                            return sRspText;
                        }
                        StreamReader respReader = new StreamReader(respStream);
                        if (respReader == null)
                        {
                            return sRspText;
                        }
                        // Raw reply text, parsed as JSON by upload.
                        sRspText = respReader.ReadToEnd();
                        respStream.Close();
                        respReader.Close();
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            if (stm != null)
                            {
                                stm.Close();
                            }
                        }
                        catch
                        {

                        }
                        TafLog oLog = new TafLog(string.Format("exception, msg:{0}", ex.Message));
                        Impl.PostMessage(oLog);
                    }
                }
                catch
                {

                }
                return sRspText;
            }
            /// <summary>
            /// Runs entirely on a thread-pool thread: checks the file exists, posts it, then
            /// expects a JSON object whose status reads "200" and whose data holds JSON with a
            /// non-empty fileUrl; that URL is kept in sFileUrl and later sent by the submit
            /// methods. Each check that fails sets failt (or file_not_exist) and returns.
            /// </summary>
            public void upload()
            {
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    // The state must be uploading before DoPostRequest runs, because its chunk
                    // loop writes only while this state holds.
                    iUploadState = UPLOAD_STATE.uploading;
                    string sRsp = "";
                    try
                    {
                        if (!File.Exists(this.sPath))
                        {
                            TafLog oLog = new TafLog(string.Format("上传文件 {0}，不存在", this.sPath));
                            Impl.PostMessage(oLog);
                            iUploadState = UPLOAD_STATE.file_not_exist;
                            return;
                        }
                        sRsp = DoPostRequest(this.sPath);
                        if (sRsp.Length <= 0)
                        {
                            TafLog oLog = new TafLog(string.Format("上传文件 {0}，失败", this.sPath));
                            Impl.PostMessage(oLog);
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }

                        // The cast throws when the reply is valid JSON but not an object; the
                        // catch below then logs it and sets failt.
                        Newtonsoft.Json.Linq.JObject oJSON = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(sRsp);
                        if (oJSON == null)
                        {
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }
                        string sStatus = "";
                        // Example: {"status":200,...} and {"status":"200",...} both give the text
                        // "200" here and pass; a missing status gives "" and fails.
                        Newtonsoft.Json.Linq.JToken oToken = oJSON.GetValue("status");
                        if (oToken != null)
                        {
                            sStatus = oToken.ToString();
                        }
                        if (sStatus != "200")
                        {
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }
                        oToken = oJSON.GetValue("data");
                        string sData = "";
                        if (oToken != null)
                        {
                            sData = oToken.ToString();
                        }
                        if (sData.Length <= 0)
                        {
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }

                        // The data token's text is parsed again, which works whether data arrived
                        // as a nested object (ToString yields its JSON) or as a string holding
                        // JSON.
                        Newtonsoft.Json.Linq.JObject oDataJSON = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(sData);
                        if (oDataJSON == null)
                        {
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }
                        // Cleared before reading so an earlier URL cannot remain when fileUrl is
                        // missing.
                        this.sFileUrl = "";
                        oToken = oDataJSON.GetValue("fileUrl");
                        if (oToken != null)
                        {
                            sFileUrl = oToken.ToString();
                        }
                        if (string.IsNullOrEmpty(sFileUrl))
                        {
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }
                        iUploadState = UPLOAD_STATE.success;
                    }
                    catch (Exception e)
                    {
                        TafLog oLog = new TafLog(string.Format("upload pic exception exception,error msg:{0}, rsp={1}", e.Message, sRsp));
                        Impl.PostMessage(oLog);
                        iUploadState = UPLOAD_STATE.failt;
                    }
                });
            }
        }
        /// <summary>
        /// kNone is the start value; OnReqOrderInfoFinish sets kUnknownOrderStatus or kOrderFinish
        /// for particular statuses and turns any remaining kNone into kApealDetail.
        /// </summary>
        public enum ApealViewType
        {
            kNone = 0,
            kApealDetail = 1, //正常显示详情
            kOrderFinish = 2, //订单已经完成
            kUnknownOrderStatus = 3, //订单状态未知
            kApealReady = 4,
            kApealSubmit = 5,
        }

        /// <summary>
        /// Picture tiles in display order; while editing and below 8 pictures, the last entry is
        /// addPictureItem.
        /// </summary>
        private ObservableCollection<ApealPicItem> _vApealPics = new ObservableCollection<ApealPicItem>();
        public ObservableCollection<ApealPicItem> vApealPics
        {
            get { return _vApealPics; }
            set { Set(ref _vApealPics, value); }
        }

        /// <summary>
        /// False when the stored complaint is shown read-only, and set false after a successful
        /// submit.
        /// </summary>
        private bool _bCanModify = true;
        public bool bCanModify
        {
            get { return _bCanModify; }
            set { Set(ref _bCanModify, value); }
        }

        /// <summary>
        /// True from the start of DoSubmit until validation in DoSubmit fails or either submit
        /// callback runs.
        /// </summary>
        private bool _bIsSubmitting;
        public bool bIsSubmitting
        {
            get { return _bIsSubmitting; }
            set { Set(ref _bIsSubmitting, value); }
        }

        private ApealViewType _eViewType;
        public ApealViewType eViewType
        {
            get { return _eViewType; }
            set { Set(ref _eViewType, value); }
        }

        private string _sTextReason = "";
        public string sTextReason
        {
            get { return _sTextReason; }
            set { Set(ref _sTextReason, value); }
        }

        private string _sContactNumber = "";
        public string sContactNumber
        {
            get { return _sContactNumber; }
            set { Set(ref _sContactNumber, value); }
        }

        /// <summary>
        /// Empty means no error; CheckDetailInfo returns true only when this is still empty after
        /// its checks.
        /// </summary>
        private string _sErrorMsg = "";
        public string sErrorMsg
        {
            get { return _sErrorMsg; }
            set { Set(ref _sErrorMsg, value); }
        }

        /// <summary>
        /// Invoked on the UI thread after the order detail has been applied to the view model.
        /// </summary>
        public Action UpdateOrderInfoAction { get; set; }

        /// <summary>
        /// Invoked after the picture list changes size so the window can resize.
        /// </summary>
        public Action AdjustWindowHeightAction { get; set; }

        /// <summary>
        /// Set by ReqOrderInfo and sent in both submit requests.
        /// </summary>
        private string sOrderId = "";
        /// <summary>
        /// Stays true until the order detail arrives; it then reflects whether the current user is
        /// the order's customer and picks the submit path.
        /// </summary>
        public bool bIsCustomer = true;
        /// <summary>
        /// Copied from bIsCustomer once the order detail is loaded.
        /// </summary>
        public bool bIsApeal = true;

        /// <summary>
        /// This user's side of any stored complaint on the order, or null when the order has none;
        /// it fills the read-only view.
        /// </summary>
        public ACUserComplainInfo complainInfo;
        /// <summary>
        /// Owner for the too-many-pictures message box; after a successful submit its Owner hosts
        /// the success message and the window itself is closed.
        /// </summary>
        public GuruOrderApealWindow apealWin;

        /// <summary>
        /// Set of chosen local paths (the value is always 0); it stops the same file being added
        /// twice, and DelPictureCmd removes the entry so the file can be picked again.
        /// </summary>
        private Dictionary<string, int> dictLocalPicPath = new Dictionary<string, int>();

        /// <summary>
        /// The one add-picture tile, created in the constructor; commands remove and re-add this
        /// same instance to keep it last in the list.
        /// </summary>
        private ApealPicItem addPictureItem = null;

        /// <summary>
        /// Both uids are filled from the order detail and copied into either complaint request.
        /// </summary>
        private long lMTUid = 0; // 大神uid
        private long lCTUid = 0; // 客户uid
        public GuruOrderApealVM()
        {
            try
            {
                addPictureItem = new ApealPicItem();
                addPictureItem.iItemType = 1;
            }
            catch
            {

            }

        }
        /// <summary>
        /// An empty id returns without a request; otherwise the id is stored and acGetOrderDetail
        /// is sent network-only, with the result handled by OnReqOrderInfoFinish.
        /// </summary>
        public void ReqOrderInfo(string sId)
        {
            try
            {
                if (string.IsNullOrEmpty(sId))
                {
                    return;
                }
                sOrderId = sId;
                ACGetOrderDetailReq oReq = new ACGetOrderDetailReq();
                oReq.tId = CenterInfo.Instance().UserId();
                oReq.sId = sOrderId;
                TafReq oTaf = new TafReq();
                oTaf.eReqMode = TafReq.ReqModeTag.onlyNet;
                oTaf.Pack = WupHelper.MakeupPacket(oReq, "accompanyui", "acGetOrderDetail");
                oTaf.act3 += OnReqOrderInfoFinish;
                NetImpl.Impl.NetRequest(oTaf);
                TafLog oLog = new TafLog(string.Format("Start req order info id={0}", sOrderId));
                Impl.PostMessage(oLog);
            }
            catch
            {

            }
        }
        /// <summary>
        /// On any error it logs and returns, leaving eViewType at kNone. Example: a customer on
        /// status 11 keeps kNone, so it becomes kApealDetail with bCanModify false and the stored
        /// reason, phone and pictures are shown; a customer on status 9 gets kApealDetail, stays
        /// editable and sees the add tile; a master on status 9 gets kUnknownOrderStatus.
        /// </summary>
        private void OnReqOrderInfoFinish(UniPacket obj, object objCallback, int iRetCode)
        {
            try
            {
                if (iRetCode != 0 || obj == null)
                {
                    TafLog oLog = new TafLog(string.Format("req order info error id = {0}", sOrderId));
                    Impl.PostMessage(oLog);
                    return;
                }
                ACGetOrderDetailRsp oRsp = WupHelper.PacketToResp<ACGetOrderDetailRsp>(obj);
                if (oRsp == null || oRsp.tOrder == null || oRsp.tOrder.tOrderBase == null)
                {
                    TafLog oLog = new TafLog(string.Format("pack is null id = {0}", sOrderId));
                    Impl.PostMessage(oLog);
                    return;
                }
                var oOrderInfo = oRsp.tOrder;
                lMTUid = oOrderInfo.tMTInfo.lUid;
                lCTUid = oOrderInfo.tCTInfo.lUid;
                // The current user is the customer when the order's customer uid equals the
                // signed-in uid; every other user is handled as the master.
                bIsCustomer = oOrderInfo.tCTInfo.lUid == CenterInfo.Instance().UserId().lUid;
                if (oOrderInfo.tComplainInfo != null)
                {
                    if (bIsCustomer)
                    {
                        complainInfo = oOrderInfo.tComplainInfo.tCustomerCInfo;
                    }
                    else
                    {
                        complainInfo = oOrderInfo.tComplainInfo.tMasterCInfo;
                    }
                }
                bIsApeal = bIsCustomer;

                // Only status 9 for a customer, 11 and 18 leave eViewType at kNone; 11 locks
                // editing only for the customer and 18 for both sides.
                switch (oOrderInfo.tOrderBase.iStatus)
                {
                    case 9:
                        {
                            if (!bIsCustomer)
                            {
                                eViewType = ApealViewType.kUnknownOrderStatus;
                            }
                            break;
                        }
                    case 11:
                        {
                            if (bIsCustomer)
                            {
                                bCanModify = false;
                            }
                            break;
                        }
                    case 18:
                        {
                            bCanModify = false;
                            break;
                        }
                    case 3://客服介入置状态
                    case 4://客服介入查看详情状态
                    case 10://未被处理
                    case 12://已被查看申诉详情
                    case 13://已被沟通过
                    case 14:// 已采取线下措施，封禁中
                    case 15://订单完成,完成退款
                    case 17://申诉成功
                    case 19://订单已被申诉沟通
                    case 20://订单已取消,自动完成退款
                    case 21://订单已经完成
                    case 22://订单已经完成
                        {
                            eViewType = ApealViewType.kOrderFinish;
                            break;
                        }
                    default:
                        {
                            eViewType = ApealViewType.kUnknownOrderStatus;
                            break;
                        }
                }
                // Any status not given a view type above shows the appeal detail.
                if (eViewType == ApealViewType.kNone)
                {
                    eViewType = ApealViewType.kApealDetail;
                }


                // CheckBeginInvokeOnUI runs the block at once on the UI thread and otherwise
                // queues it there, so the bound collection is changed on the thread that owns it.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (eViewType == ApealViewType.kApealDetail)
                        {
                            if (bCanModify)
                            {
                                vApealPics.Add(addPictureItem);
                            }
                            else if (complainInfo != null)
                            {
                                sTextReason = complainInfo.sDes;
                                sContactNumber = complainInfo.sPhone;
                                if (complainInfo.vTestimony != null)
                                {
                                    // Rebuilt items keep the stored string in sPath only, so their
                                    // sFileUrl is empty and their state stays init.
                                    foreach (string s in complainInfo.vTestimony)
                                    {
                                        ApealPicItem oItem = new ApealPicItem();
                                        oItem.sPath = s;
                                        vApealPics.Add(oItem);
                                    }
                                }
                            }
                        }
                        if (UpdateOrderInfoAction != null)
                        {
                            UpdateOrderInfoAction();
                        }
                    }
                    catch
                    {

                    }
                });
                // Logged after the UI work is queued, so it can appear before the picture list is
                // filled.
                TafLog oFinishLog = new TafLog(string.Format("req order info finish id={0}, status={1}", sOrderId, oRsp.tOrder.tOrderBase.iStatus));
                Impl.PostMessage(oFinishLog);
            }
            catch
            {

            }
        }
        /// <summary>
        /// 添加上传图片点击命令
        /// </summary>
        private RelayCommand _AddPictureCmd;
        /// <summary>
        /// The add tile is removed first so new pictures append before it; new paths are added and
        /// uploaded until 8 pictures exist, and the tile returns only when fewer than 8. Example: 6
        /// pictures and 4 new files give 8 pictures, the third file sets bTooMuch, no tile is
        /// re-added and the limit message is shown; files already in dictLocalPicPath are skipped
        /// without counting.
        /// </summary>
        public RelayCommand AddPictureCmd
        {
            get
            {
                return _AddPictureCmd ?? (_AddPictureCmd = new RelayCommand(() =>
                {
                    try
                    {
                        OpenFileDialog openFileDialog = new OpenFileDialog();
                        openFileDialog.RestoreDirectory = true;
                        openFileDialog.Multiselect = true;
                        openFileDialog.Filter = "图像文件|*.bmp;*.png;*.jpg;*.jpeg"; //设置要选择的文件的类型  
                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            int iFileCount = openFileDialog.FileNames.Count();
                            bool bTooMuch = false;
                            vApealPics.Remove(addPictureItem);
                            foreach (var fileName in openFileDialog.FileNames)
                            {
                                if (!dictLocalPicPath.ContainsKey(fileName))
                                {
                                    // With the tile removed, the count here is pictures only, so
                                    // the limit is 8 pictures.
                                    if (vApealPics.Count == 8)
                                    {
                                        bTooMuch = true;
                                        break;
                                    }
                                    ApealPicItem oItem = new ApealPicItem();
                                    oItem.sPath = fileName;
                                    FileInfo finfo = new FileInfo(fileName);
                                    oItem.lFileLength = finfo.Length;
                                    oItem.lUpdateLength = 0;
                                    vApealPics.Add(oItem);
                                    // Upload starts as soon as the item is in the list; progress
                                    // and state update the tile while it runs.
                                    oItem.upload();//上传文件
                                    dictLocalPicPath.Add(fileName, 0);
                                }
                            }
                            if (vApealPics.Count < 8)
                            {
                                vApealPics.Add(addPictureItem);
                            }
                            if (AdjustWindowHeightAction != null)
                            {
                                AdjustWindowHeightAction();
                            }
                            if (bTooMuch)
                            {
                                MessageBoxReq oMsgReq = new MessageBoxReq();
                                oMsgReq.MsgText = "最多可添加8张图片，已为你添加前8张。";
                                oMsgReq.OkContent = "确定";
                                oMsgReq.CancelVisible = false;
                                oMsgReq.pWnd = this.apealWin;
                                Impl.PostMessage(oMsgReq);
                            }
                        }
                    }
                    catch
                    {

                    }
                }));
            }
        }
        /// <summary>
        /// 删除上传图片点击命令
        /// </summary>
        private RelayCommand<object> _DelPictureCmd;
        /// <summary>
        /// Stops the item's upload, removes it and frees its path for reuse; when the list was full
        /// with a picture in the last slot, the freed place gets the add tile back.
        /// </summary>
        public RelayCommand<object> DelPictureCmd
        {
            get
            {
                return _DelPictureCmd ?? (_DelPictureCmd = new RelayCommand<object>((object obj) =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        ApealPicItem item = obj as ApealPicItem;
                        if (item == null)
                        {
                            return;
                        }
                        bool bNeedAddPic = false;
                        // Example: 8 pictures and no tile set bNeedAddPic; 7 pictures plus the
                        // tile leave index 7 as the tile (type 1), so no second tile is added.
                        if (vApealPics.Count == 8 && vApealPics[7].iItemType == 0)
                        {
                            bNeedAddPic = true;
                        }
                        item.stopUpload();
                        vApealPics.Remove(item);
                        dictLocalPicPath.Remove(item.sPath);
                        if (bNeedAddPic)
                        {
                            vApealPics.Add(addPictureItem);
                        }
                        if (AdjustWindowHeightAction != null)
                        {
                            AdjustWindowHeightAction();
                        }
                    }
                    catch
                    {

                    }
                }));
            }
        }
        /// <summary>
        /// 上报数据命令
        /// </summary>
        private RelayCommand _SubmitCmd;
        /// <summary>
        /// Validation runs on the UI thread; DoSubmit runs on a pool thread so the command returns
        /// at once.
        /// </summary>
        public RelayCommand SubmitCmd
        {
            get
            {
                return _SubmitCmd ?? (_SubmitCmd = new RelayCommand(() =>
                {
                    try
                    {
                        if (!CheckDetailInfo())
                        {
                            return;
                        }
                        //提交
                        ThreadPool.QueueUserWorkItem(thObj =>
                        {
                            bIsSubmitting = true;
                            DoSubmit();
                            return;
                        }, null);

                    }
                    catch
                    {

                    }
                }));
            }
        }

        /// <summary>
        /// 检查填写信息是否正确
        /// </summary>
        /// <returns></returns>
        private bool CheckDetailInfo()
        {
            // Checks run in order: reason, then contact, then at least one picture item with a
            // path; the first failure sets sErrorMsg and whitespace-only text counts as empty.
            // Upload state is not checked here; DoSubmit does that.
            try
            {
                sErrorMsg = "";
                if (string.IsNullOrEmpty(sTextReason.Trim()))
                {
                    sErrorMsg = "原因不能为空，请填写";
                    return false;
                }
                if (string.IsNullOrEmpty(sContactNumber.Trim()))
                {
                    sErrorMsg = "联系方式不能为空，请填写";
                    return false;
                }
                bool bHasPic = false;
                foreach (ApealPicItem oItem in vApealPics)
                {
                    if (oItem.iItemType == 0 && oItem.sPath.Length > 0)
                    {
                        bHasPic = true;
                        break;
                    }
                }
                if (!bHasPic)
                {
                    sErrorMsg = "请上传截图证据";
                }
                return sErrorMsg.Length <= 0;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// 提交编辑信息
        /// </summary>
        private void DoSubmit()
        {
            // The first picture still uploading, or in failt or file_not_exist, stops the submit
            // with a message and clears bIsSubmitting; items in init or stop pass this check, and
            // the submit methods then leave out any item without a server URL.
            try
            {
                bool bCanSubmit = true;
                foreach (ApealPicItem oItem in vApealPics)
                {
                    if (oItem.iItemType == 0 && oItem.iUploadState != ApealPicItem.UPLOAD_STATE.success)
                    {
                        if (oItem.iUploadState == ApealPicItem.UPLOAD_STATE.uploading)
                        {
                            sErrorMsg = "有文件正在上传，请等文件上传完后提交。";
                            bCanSubmit = false;
                            break;
                        }
                        else if (oItem.iUploadState == ApealPicItem.UPLOAD_STATE.failt || oItem.iUploadState == ApealPicItem.UPLOAD_STATE.file_not_exist)
                        {
                            sErrorMsg = "有文件上传失败，请删除重试。";
                            bCanSubmit = false;
                            break;
                        }
                    }
                }
                if (!bCanSubmit)
                {
                    bIsSubmitting = false;
                    return;
                }

                // The customer sends acCTRequestComplain and the master sends
                // acMTResponseComplain; both carry the same fields.
                if (bIsCustomer)
                {
                    SubmitCustomerComplain();
                }
                else
                {
                    SubmitMasterComplain();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Packs the order id, both uids, the reason, the phone and the server URLs of uploaded
        /// pictures into acCTRequestComplain; the reply goes to OnSubmitCustomerComplainFinish.
        /// </summary>
        private void SubmitCustomerComplain()
        {
            try
            {

                ACCTRequestComplainReq oReq = new ACCTRequestComplainReq();
                oReq.tId = CenterInfo.Instance().UserId();
                oReq.tInfo = new ACUserComplainInfo();
                oReq.tInfo.sOrderId = sOrderId;
                oReq.tInfo.lCTUid = lCTUid;
                oReq.tInfo.lMTUid = lMTUid;
                oReq.tInfo.sDes = sTextReason;
                oReq.tInfo.sPhone = sContactNumber;
                oReq.tInfo.vTestimony = new List<string>();
                // Only picture items with a server URL are sent; items rebuilt from a stored
                // record have none.
                foreach (ApealPicItem oItem in vApealPics)
                {
                    if (oItem.iItemType == 0 && !string.IsNullOrEmpty(oItem.sFileUrl))
                    {
                        oReq.tInfo.vTestimony.Add(oItem.sFileUrl);
                    }
                }
                TafReq oTaf = new TafReq();
                oTaf.eReqMode = TafReq.ReqModeTag.onlyNet;
                oTaf.Pack = WupHelper.MakeupPacket(oReq, "accompanyui", "acCTRequestComplain");
                oTaf.act3 += OnSubmitCustomerComplainFinish;
                NetImpl.Impl.NetRequest(oTaf);
            }
            catch
            {

            }
        }

        /// <summary>
        /// bIsSubmitting is cleared first so each path resets it; transport or decode failures show
        /// the generic failure text, and a decoded result goes to HandleSubmitRspRet.
        /// </summary>
        private void OnSubmitCustomerComplainFinish(UniPacket obj, object objCallback, int iRetCode)
        {
            try
            {
                string sPromt = "提交失败！";
                bIsSubmitting = false;
                if (iRetCode != 0 || obj == null)
                {
                    sErrorMsg = sPromt;
                    TafLog oLog = new TafLog(string.Format("req error, id={0}", sOrderId));
                    Impl.PostMessage(oLog);
                    return;
                }
                ACCTRequestComplainRsp oRsp = WupHelper.PacketToResp<ACCTRequestComplainRsp>(obj);
                if (oRsp == null || oRsp.tRet == null)
                {
                    sErrorMsg = sPromt;
                    TafLog oLog = new TafLog(string.Format("pack is null! id={0}", sOrderId));
                    Impl.PostMessage(oLog);
                    return;
                }
                HandleSubmitRspRet(oRsp.tRet);
            }
            catch (Exception ex)
            {
                TafLog oLog = new TafLog(string.Format(" exception!  id={0}, msg：{1}", sOrderId, ex.Message));
                Impl.PostMessage(oLog);
            }
        }
        /// <summary>
        /// iRet 0 means success: on the UI thread the add tile is removed, editing locked, the
        /// window closed and a success box posted; any other value shows the server's sDes and logs
        /// it. A null result changes nothing.
        /// </summary>
        private void HandleSubmitRspRet(ACCommRsp ret)
        {
            try
            {
                if (ret == null)
                {
                    return;
                }
                if (ret.iRet == 0)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            vApealPics.Remove(addPictureItem);
                            bCanModify = false;
                            if (AdjustWindowHeightAction != null)
                            {
                                AdjustWindowHeightAction();
                            }
                            MessageBoxReq oMsgReq = new MessageBoxReq();
                            oMsgReq.MsgText = "提交成功！";
                            oMsgReq.OkContent = "确定";
                            oMsgReq.CancelVisible = false;
                            // The owner is read before Close so the success box attaches to the
                            // parent window.
                            oMsgReq.pWnd = apealWin.Owner;
                            apealWin.Close();
                            Impl.PostMessage(oMsgReq);
                        }
                        catch
                        {

                        }
                    });
                }
                else
                {
                    sErrorMsg = ret.sDes;
                    TafLog oLog = new TafLog(string.Format("reqest error! id={0}, iRet={1},msg:{2}", sOrderId, ret.iRet, ret.sDes));
                    Impl.PostMessage(oLog);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same request fields as SubmitCustomerComplain, sent as acMTResponseComplain with its own
        /// reply callback.
        /// </summary>
        private void SubmitMasterComplain()
        {
            try
            {
                ACMTResponseComplainReq oReq = new ACMTResponseComplainReq();
                oReq.tId = CenterInfo.Instance().UserId();
                oReq.tInfo = new ACUserComplainInfo();
                oReq.tInfo.sOrderId = sOrderId;
                oReq.tInfo.lCTUid = lCTUid;
                oReq.tInfo.lMTUid = lMTUid;
                oReq.tInfo.sDes = sTextReason;
                oReq.tInfo.sPhone = sContactNumber;
                oReq.tInfo.vTestimony = new List<string>();
                foreach (ApealPicItem oItem in vApealPics)
                {
                    if (oItem.iItemType == 0 && !string.IsNullOrEmpty(oItem.sFileUrl))
                    {
                        oReq.tInfo.vTestimony.Add(oItem.sFileUrl);
                    }
                }
                TafReq oTaf = new TafReq();
                oTaf.eReqMode = TafReq.ReqModeTag.onlyNet;
                oTaf.Pack = WupHelper.MakeupPacket(oReq, "accompanyui", "acMTResponseComplain");
                oTaf.act3 += OnSubmitMasterComplainComplainFinish;
                NetImpl.Impl.NetRequest(oTaf);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handled like the customer reply: bIsSubmitting cleared first, generic text on transport
        /// or decode failure, otherwise HandleSubmitRspRet.
        /// </summary>
        private void OnSubmitMasterComplainComplainFinish(UniPacket obj, object objCallback, int iRetCode)
        {
            try
            {
                string sPromt = "提交失败！";
                bIsSubmitting = false;
                if (iRetCode != 0 || obj == null)
                {
                    sErrorMsg = sPromt;
                    TafLog oLog = new TafLog(string.Format("req error, id={0}", sOrderId));
                    Impl.PostMessage(oLog);
                    return;
                }
                ACMTResponseComplainRsp oRsp = WupHelper.PacketToResp<ACMTResponseComplainRsp>(obj);
                if (oRsp == null || oRsp.tRet == null)
                {
                    sErrorMsg = sPromt;
                    TafLog oLog = new TafLog(string.Format("pack is null! id={0}", sOrderId));
                    Impl.PostMessage(oLog);
                    return;
                }
                HandleSubmitRspRet(oRsp.tRet);
            }
            catch (Exception ex)
            {
                TafLog oLog = new TafLog(string.Format(" exception!  id={0}, msg：{1}", sOrderId, ex.Message));
                Impl.PostMessage(oLog);
            }
        }
    }

}
