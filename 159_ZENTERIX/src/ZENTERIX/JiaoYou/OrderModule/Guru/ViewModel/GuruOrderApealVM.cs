/*
 * Drives the appeal window for one order. It fetches the order detail and uses the order status
 * and the user's role to choose the view and decide whether the form can be edited. The user can
 * pick up to eight image files, and each one uploads itself as a multipart POST on a thread-pool
 * thread. The text, the phone number and the returned image URLs are then submitted through one of
 * two complaint requests. ApealPicItem holds the progress and state of each image, and the view
 * model checks them before submitting. The expected order of calls is ReqOrderInfo first, whose
 * callback fills the party uids, role flag and initial picture list, then the picture commands,
 * then SubmitCmd, whose result handler closes apealWin on success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Collections.ObjectModel;
using BelvaTra.Net;
using BelvaTra.Dispatcher;
using BelvaTra.MsgBox;
using System.Windows.Forms;
using Zenterix.JiaoYou.OrderModule.Guru.View;
using BelvaTra.UILibrary.Helper;
using Logging = BelvaTra.Log.Logging;
using MsgBox = BelvaTra.MsgBox;
using Config = BelvaTra.Kit.Config;

namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
    using TafReq = BelvaTra.Net.TafReq;
    public class GuruOrderApealVM : ViewModelBase
    {
        /// <summary>
        /// Selects which panel the view shows. Only kNone, kApealDetail, kOrderFinish and
        /// kUnknownOrderStatus are assigned in this class, and kNone is replaced by kApealDetail
        /// once the order status has been examined.
        /// </summary>
        public enum ApealViewType
        {
            kNone,              // 初始状态
            kApealDetail,       // 申诉详情
            kOrderFinish,       // 订单已完成
            kUnknownOrderStatus,// 订单状态未知
            kSubmitApeal,
            kSubmitForgeryProof,
        }

        //申诉图片
        public class ApealPicItem: ViewModelBase {

            /// <summary>
            /// Lifecycle of one upload: upload() moves init to uploading on the worker thread and
            /// then ends by setting success, failt or file_not_exist, while stopUpload sets stop
            /// from the UI side.
            /// </summary>
            public enum UPLOAD_STATE
            {
                init = 0,   //初始状态
                success,    //上传成功
                uploading,  //正在上传
                failt,      //上传失败
                stop,       //终止上传
                file_not_exist, //文件不存在，上传失败
            }

            /// <summary>
            /// Items with 1 are the shared add-picture placeholder; the submit checks and the
            /// request builders count only items with 0 as evidence.
            /// </summary>
            public int iItemType { get; set; } = 0;         // 0 是正常的图片，1 是添加图片
            
            /// <summary>
            /// Counts bytes of the whole multipart body written so far, not of the image alone, so
            /// it can exceed lFileLength by the size of the form fields and part headers.
            /// </summary>
            private long _lUpdateLength = 0;
            /// <summary>
            /// 已上传的长度
            /// </summary>
            public long lUpdateLength
            {
                get { return _lUpdateLength; }
                set
                {
                    Set(() => lUpdateLength, ref _lUpdateLength, value);
                }
            }

            /// <summary>
            /// File size in bytes, taken from FileInfo when the picture is added; items loaded from
            /// an existing complaint keep 0.
            /// </summary>
            public long _lFileLength = 0;
            public long lFileLength
            {
                get { return _lFileLength; }
                set
                {
                    Set(() => lFileLength, ref _lFileLength, value);
                }
            }
            
            /// <summary>
            /// Local file path for newly picked pictures; for items loaded from an existing
            /// complaint it holds the vTestimony entries exactly as received.
            /// </summary>
            public string sPath { get; set; } = "";
            
            public UPLOAD_STATE _iUploadState = UPLOAD_STATE.init;
            /// <summary>
            /// 上传状态
            /// </summary>
            public UPLOAD_STATE iUploadState
            {
                get { return _iUploadState; }
                set
                {
                    Set(() => iUploadState, ref _iUploadState, value);
                }
            }

            /// <summary>
            /// 图片上传成功后，返回的url
            /// </summary>
            public string sFileUrl { get; set; } = "";

            /// <summary>
            /// 停止上传
            /// </summary>
            public void stopUpload()
            {
                // Only changes the state; the sending loop in DoPostRequest checks it before each
                // 8192-byte chunk and stops writing once it is no longer uploading.
                iUploadState = UPLOAD_STATE.stop;
            }

            /// <summary>
            /// post 发送请求上传文件
            /// </summary>
            /// <param name="sFilePath"></param>
            /// <returns></returns>
            private string DoPostRequest(string sFilePath)
            {
                // The empty string is the failure result, and upload() treats any zero-length
                // response as a failed upload.
                string sRet = "";

                try
                {
                    // 发送 uid token tokentype
                    Dictionary<string, string> dicParam = new Dictionary<string, string>();
                    dicParam.Add("uid", MsgBus.CenterInfo.Instance.UserId().lUid.ToString());
                    dicParam.Add("token", MsgBus.CenterInfo.Instance.UserId().sToken);
                    dicParam.Add("tokenType", MsgBus.CenterInfo.Instance.UserId().iTokenType.ToString());
                    // The boundary is new for each request, and the N format writes the GUID as 32
                    // hex digits without hyphens; the same string must appear in the Content-Type
                    // header, in each part opener and in the closing line.
                    string sBoundary = $"----------{Guid.NewGuid():N}";// 定义边界
                    string sContentType = "multipart/form-data; boundary=" + sBoundary;
                    //写入请求需要的正文数据  
                    System.IO.Stream crlfStream = new System.IO.MemoryStream();
                    // bPara puts the CRLF only between parts: the three fields go out as field,
                    // CRLF, field, CRLF, field, and the CRLF before the file part is written
                    // separately below.
                    bool bPara = false;
                    foreach (var item in dicParam)
                    {
                        if (bPara)
                        {
                            crlfStream.Write(System.Text.Encoding.UTF8.GetBytes("\r\n"), 0, System.Text.Encoding.UTF8.GetByteCount("\r\n"));
                        }
                        bPara = true;
                        string paraTest = $"--{sBoundary}\r\nContent-Disposition: form-data; name=\"{item.Key}\"\r\n\r\n{item.Value}";
                        crlfStream.Write(System.Text.Encoding.UTF8.GetBytes(paraTest), 0, System.Text.Encoding.UTF8.GetByteCount(paraTest));
                    }

                    //写入上传文件路径
                    crlfStream.Write(System.Text.Encoding.UTF8.GetBytes("\r\n"), 0, System.Text.Encoding.UTF8.GetByteCount("\r\n"));

                    // GetExtension keeps the leading dot, so a path ending in shot.png gives .png,
                    // and the dot is stripped to build the part type image/png; with no extension
                    // the type is just image/ and the sent file name has no extension.
                    string sFileType = System.IO.Path.GetExtension(sFilePath);
                    // The name sent to the server is the current local time plus the original
                    // extension, so the local file name is not transmitted.
                    string sFileName = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + sFileType;
                    if (sFileType.Length > 1)
                    {
                        sFileType = sFileType.Substring(1);
                    }
                    string sFileContentType = "image/" + sFileType;

                    string headTest = $"--{sBoundary}\r\nContent-Disposition: form-data; name=\"{"Picture"}\"; filename=\"{sFileName}\"\r\nContent-Type: {sFileContentType}\r\n\r\n";
                    crlfStream.Write(System.Text.Encoding.UTF8.GetBytes(headTest), 0, System.Text.Encoding.UTF8.GetByteCount(headTest));

                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(sFilePath);
                    // The whole file is read into memory and then copied again into bufferTotal,
                    // so peak memory is about twice the file size plus the headers.
                    Byte[] buffer0 = new byte[fileInfo.Length];
                    using (System.IO.FileStream fs = new System.IO.FileStream(sFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    using (System.IO.BinaryReader br = new System.IO.BinaryReader(fs))
                    {
                        br.Read(buffer0, 0, (int)fileInfo.Length);
                    }
                    crlfStream.Write(buffer0, 0, buffer0.Length);//写入文件流  

                    //上传文件写入流尾  
                    byte[] tailer = Encoding.UTF8.GetBytes("\r\n--" + sBoundary + "--\r\n");
                    crlfStream.Write(tailer, 0, Encoding.UTF8.GetByteCount("\r\n--" + sBoundary + "--\r\n"));

                    // Rewinding is required because the position sits at the end after the writes;
                    // without it the Read would copy nothing into bufferTotal.
                    crlfStream.Position = 0;
                    byte[] bufferTotal = new byte[crlfStream.Length];
                    crlfStream.Read(bufferTotal, 0, bufferTotal.Length);//整个数据流写入  
                    crlfStream.Close();

                    // 发送请求
                    string sUrl = Config.Impl.IsInTestEnvironment() ? "https://test.q.example/index.php?m=ComplayApi&do=uploadFile" : "https://q.example/index.php?m=ComplayApi&do=uploadFile"; 
                    
                    System.Net.HttpWebRequest rqt = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(sUrl);
                    rqt.Method = "POST";
                    // Timeout is in milliseconds, so GetRequestStream and GetResponse each wait up
                    // to 20 seconds.
                    rqt.Timeout = 20000;
                    rqt.ContentType = sContentType;
                    long iBufferTotalLen = bufferTotal.Length;
                    // ContentLength is the full body size and has to be set before
                    // GetRequestStream is called.
                    rqt.ContentLength = iBufferTotalLen;
                    System.IO.Stream reqStream = null;
                    try
                    {
                        //发送请求并获取相应回应数据  
                        reqStream = rqt.GetRequestStream();
                        //直接写入流  
                        if (null == reqStream)
                        {
                            return sRet;
                        }
                        int iAlreadySend = 0;
                        lUpdateLength = 0;
                        // Chunks of 8192 bytes let progress and the stop check update between
                        // writes; for example, a 20000-byte body goes out as 8192, 8192 and a
                        // final chunk of 3616.
                        int iSendLen = 8192;
                        while (iAlreadySend < iBufferTotalLen && iUploadState == UPLOAD_STATE.uploading)
                        {
                            if (iAlreadySend + iSendLen > iBufferTotalLen)
                            {
                                iSendLen = (int)(iBufferTotalLen - iAlreadySend);//最后剩余的长度  
                            }
                            reqStream.Write(bufferTotal, iAlreadySend, iSendLen);
                            iAlreadySend += iSendLen;
                            lUpdateLength += iSendLen;
                        }
                        reqStream.Close();
                        reqStream = null;

                        // The response body is returned as raw text; parsing and the status checks
                        // happen in upload().
                        System.Net.HttpWebResponse objResponse = (System.Net.HttpWebResponse)rqt.GetResponse();
                        if (null == objResponse)
                        {
                            return sRet;
                        }
                        System.IO.Stream stream = objResponse.GetResponseStream();
                        if (null == stream)
                        {
                            return sRet;
                        }
                        System.IO.StreamReader sr = new System.IO.StreamReader(stream);
                        if (null == sr)
                        {
                            return sRet;
                        }
                        sRet = sr.ReadToEnd();
                        stream.Close();
                        sr.Close();
                    }
                    catch (System.Exception e)
                    {
                        try
                        {
                            if (null != reqStream)
                            {
                                reqStream.Close();
                            }
                        }
                        catch
                        {
                        }
                        // Network and HTTP errors are logged here and leave sRet empty; this
                        // includes timeouts and non-success status codes, which GetResponse raises
                        // as WebException.
                        Logging.Impl.Exception($"异常:{e.ToString()}");
                    }
                }
                catch
                {
                }


                return sRet;
            }

            /// <summary>
            /// 上传图片
            /// </summary>
            public void upload()
            {
                // The whole upload runs on a thread-pool thread, so upload() returns at once and
                // callers follow the result through iUploadState and lUpdateLength.
                ThreadPool.QueueUserWorkItem((obj) => {
                    // The state must be uploading before DoPostRequest runs, because its send loop
                    // writes only while the state stays uploading.
                    iUploadState = UPLOAD_STATE.uploading;
                    string response = "";   // http 返回结果
                    try
                    {
                        // 检查文件是否存在
                        if (!File.Exists(sPath))
                        {
                            Logging.Impl.Info($"上传文件 {sPath}，不存在");
                            iUploadState = UPLOAD_STATE.file_not_exist;
                            return;
                        }

                        response = DoPostRequest(sPath); // 文件上传的地址    

                        if (response.Length <= 0)
                        {
                            Logging.Impl.Info($"上传文件 {sPath}，失败");
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }

                        // 检验 status 是否是200
                        // 检验 data 中 fileUrl 是否存在
                        Newtonsoft.Json.Linq.JObject jsonData = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);
                        if (null == jsonData)
                        {
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }
                        string status = "";
                        object jsonValue = jsonData.GetValue("status");
                        if (null != jsonValue)
                        {
                            status = jsonValue.ToString();
                        }
                        // The comparison is on text, so both a numeric 200 and the string "200"
                        // pass.
                        if (status != "200")
                        {
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }
                        jsonValue = jsonData.GetValue("data");
                        string data = "";
                        if (null != jsonValue)
                        {
                            data = jsonValue.ToString();
                        }
                        if (data.Length <= 0)
                        {
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }
                        // data.ToString() yields the JSON text of a nested object, which is
                        // deserialized a second time; if data is a plain string, that string
                        // itself must be JSON object text.
                        Newtonsoft.Json.Linq.JObject dataJsonData = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(data);
                        if (null == dataJsonData)
                        {
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }
                        sFileUrl = "";
                        jsonValue = dataJsonData.GetValue("fileUrl");
                        if (null != jsonValue)
                        {
                            sFileUrl = jsonValue.ToString();
                        }
                        if (string.IsNullOrEmpty(sFileUrl))
                        {
                            iUploadState = UPLOAD_STATE.failt;
                            return;
                        }
                        // Only this path records success, and the submit requests send sFileUrl,
                        // not sPath.
                        iUploadState = UPLOAD_STATE.success;
                    }
                    catch (Exception err)
                    {
                        Logging.Impl.Exception($"异常:{err.ToString()}");
                        iUploadState = UPLOAD_STATE.failt;
                        return;
                    }

                });
            }

        }

        /// <summary>
        /// Picture list shown by the view. The placeholder addPictureItem sits last only while
        /// there are fewer than eight real pictures, so the list never holds more than eight
        /// entries.
        /// </summary>
        private ObservableCollection<ApealPicItem> _vApealPics = new ObservableCollection<ApealPicItem>();
        public ObservableCollection<ApealPicItem> vApealPics
        {
            get { return _vApealPics; }
            set
            {
                Set(() => vApealPics, ref _vApealPics, value);
            }
        }

        /// <summary>
        /// False for read-only appeals, either from the order status or after a successful submit;
        /// when false, the order callback loads the existing complaint instead of adding the
        /// placeholder.
        /// </summary>
        private bool _bCanModify = true;
        public bool bCanModify
        {
            get { return _bCanModify; }
            set
            {
                Set(() => bCanModify, ref _bCanModify, value);
            }
        }

        /// <summary>
        /// Set on a worker thread when submission starts, and cleared when the checks in DoSubmit
        /// fail or when either submit callback runs.
        /// </summary>
        private bool _bIsSubmitting = false;
        public bool bIsSubmitting
        {
            get { return _bIsSubmitting; }
            set
            {
                Set(() => bIsSubmitting, ref _bIsSubmitting, value);
            }
        }


        /// <summary>
        /// Stays kNone until OnReqOrderInfoFinish has classified the order.
        /// </summary>
        private ApealViewType _eViewType = ApealViewType.kNone;

        // 用于控制界面
        public ApealViewType eViewType
        {
            set
            {
                Set(() => eViewType, ref _eViewType, value);
            }

            get
            {
                return _eViewType;
            }

        }

        private string _sTextReason = "";
        public string sTextReason
        {
            get { return _sTextReason; }
            set
            {
                Set(() => sTextReason, ref _sTextReason, value);
            }
        }

        private string _sContactNumber = "";
        public string sContactNumber
        {
            get { return _sContactNumber; }
            set
            {
                Set(() => sContactNumber, ref _sContactNumber, value);
            }
        }

        /// <summary>
        /// Single error line for the form; CheckDetailInfo clears it first, and its emptiness
        /// afterwards decides validity.
        /// </summary>
        private string _sErrorMsg = "";
        public string sErrorMsg
        {
            get { return _sErrorMsg; }
            set
            {
                Set(() => sErrorMsg, ref _sErrorMsg, value);
            }
        }

        /// <summary>
        /// The placeholder is created once and reused, because the list adds and removes it by
        /// reference, so every command must use this same instance.
        /// </summary>
        public GuruOrderApealVM()
        {
            try
            {
                addPictureItem = new ApealPicItem();
                addPictureItem.iItemType = 1;   //添加图片按钮
            }
            catch
            { }
        }


        private string sOrderId = "";    // 订单 id
        /// <summary>
        /// The current user's own side of the complaint: the customer record when the user is the
        /// order's customer, otherwise the master record; it stays null when the order has no
        /// complaint info.
        /// </summary>
        public ACUserComplainInfo complainInfo = null;

        /// <summary>
        /// Invoked on the UI thread after the order detail has been applied, so a subscriber can
        /// read eViewType and the loaded fields.
        /// </summary>
        public Action UpdateOrderInfoAction { get; set; } = null;

        /// <summary>
        /// Recomputed from the order in OnReqOrderInfoFinish; it selects both the complaint record
        /// to load and the submit request type.
        /// </summary>
        public bool bIsCustomer = true;     //是否是用户的申诉
        /// <summary>
        /// Set to the same value as bIsCustomer when the order detail arrives.
        /// </summary>
        public bool bIsApeal = true;    //是否是在申诉中
        /// <summary>
        /// Parent for dialogs: the picture-limit message is shown over it, and after a successful
        /// submit the success box is shown over its Owner before the window is closed.
        /// </summary>
        public GuruOrderApealWindow apealWin = null;
        /// <summary>
        /// 可修改时添加的最后一个图片，作为添加按钮
        /// </summary>
        private ApealPicItem addPictureItem = null;

        /// <summary>
        /// Only the keys are used, as a set of local paths already added, to skip duplicate
        /// selections; DelPictureCmd removes the key so the same file can be picked again.
        /// </summary>
        private Dictionary<string, int> dictLocalPicPath = new Dictionary<string, int>();

        /// <summary>
        /// 请求订单信息
        /// </summary>
        /// <param name="sId"></param>
        public void ReqOrderInfo(string sId)
        {
            try
            {
                // Empty ids are ignored and leave sOrderId unchanged; otherwise the id is stored
                // first so the callback and later submits refer to it.
                if (string.IsNullOrEmpty(sId))
                {
                    return;
                }
                sOrderId = sId;
                ACGetOrderDetailReq tReq = new ACGetOrderDetailReq();
                tReq.tId = MsgBus.CenterInfo.Instance.UserId();
                tReq.sId = sOrderId;
                // The request is asynchronous and retried; its result arrives in
                // OnReqOrderInfoFinish, which moves its list changes onto the UI thread through
                // DispatcherHelper.
                NetImpl.Req(new TafReq
                {
                    eReqMode = ReqMode.NoLimitedAsyncRetry,
                    Pack = Wup.WupHelper.MakeupPacket<ACGetOrderDetailReq>(tReq, "accompanyui", "acGetOrderDetail"),
                    ActOnCall = OnReqOrderInfoFinish
                });
                
                Logging.Impl.Info(string.Format("Start req order info id={0}", sOrderId));
                
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"异常:{e.ToString()}");
            }
        }

        private void OnReqOrderInfoFinish(Wup.UniPacket obj, int id, int iRetCode, object objCallback)
        {
            try
            {
                // On failure this only logs, leaving eViewType at kNone and the picture list
                // empty.
                if (iRetCode != 0 || null == obj)
                {
                    Logging.Impl.Error(string.Format("req order info error id = {0}", sOrderId));
                    return;
                }

                ACGetOrderDetailRsp tRsp = Wup.WupHelper.PacketToResp<ACGetOrderDetailRsp>(obj);
                if (null == tRsp || null == tRsp.tOrder || null == tRsp.tOrder.tOrderBase)
                {
                    Logging.Impl.Error(string.Format("pack is null id = {0}", sOrderId));
                    return;
                }
                ACOrderInfo tOrderInfo = tRsp.tOrder;
                // Both uids are kept for the submit requests; the current user is the customer
                // exactly when their uid equals the CT side's uid.
                lMTUid = tOrderInfo.tMTInfo.lUid;
                lCTUid = tOrderInfo.tCTInfo.lUid;
                bIsCustomer = (tOrderInfo.tCTInfo.lUid == Zenterix.MsgBus.CenterInfo.Instance.UserId().lUid);
                if (null != tOrderInfo.tComplainInfo)
                {
                    if (bIsCustomer)
                    {
                        complainInfo = tOrderInfo.tComplainInfo.tCustomerCInfo;
                    }
                    else
                    {
                        complainInfo = tOrderInfo.tComplainInfo.tMasterCInfo;
                    }
                }
                bIsApeal = bIsCustomer;
                // Each raw status sets the view and editability. 9 keeps the detail view only for
                // the customer, 11 makes it read-only for the customer, 18 makes it read-only for
                // both, the listed group shows kOrderFinish, and any other value shows
                // kUnknownOrderStatus. For example, status 11 with a master user leaves eViewType
                // at kNone and bCanModify true, so the form opens editable.
                switch (tOrderInfo.tOrderBase.iStatus)
                {
                    case 9:
                        if (!bIsCustomer)
                        {
                            eViewType = ApealViewType.kUnknownOrderStatus;
                        }
                        break;
                    case 11:
                        if (bIsCustomer)
                        {
                            bCanModify = false;
                        }
                        break;
                    case 18:
                        bCanModify = false;
                        break;
                    case 3:
                    case 4:
                    case 10:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 17:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                        eViewType = ApealViewType.kOrderFinish;
                        break;
                    default:
                        eViewType = ApealViewType.kUnknownOrderStatus;
                        break;
                }

                // Any case that did not pick a view falls through to the detail view; this relies
                // on eViewType still being kNone when the callback runs.
                if (eViewType == ApealViewType.kNone) {
                    eViewType = ApealViewType.kApealDetail;
                }
                // Collection changes are done on the UI thread; UpdateOrderInfoAction runs there
                // for every view type, not only the detail view.
                DispatcherHelper.InvokeOnUIAsync(() => {
                    try
                    {
                        // 是申诉界面
                        if (eViewType == ApealViewType.kApealDetail)
                        {
                            if (bCanModify)
                            {
                                // An editable detail view starts with just the placeholder;
                                // existing testimony is loaded only when the form is read-only.
                                vApealPics.Add(addPictureItem);
                            }
                            else
                            {
                                // 不能修改，加载已有数据
                                if (null != complainInfo)
                                {
                                    sTextReason = complainInfo.sDes;
                                    sContactNumber = complainInfo.sPhone;

                                    if (null != complainInfo.vTestimony)
                                    {
                                        foreach (var path in complainInfo.vTestimony)
                                        {
                                            // Loaded items keep type 0 and state init and are
                                            // never uploaded, so CheckDetailInfo counts them as
                                            // images.
                                            ApealPicItem pic = new ApealPicItem();
                                            pic.sPath = path;
                                            vApealPics.Add(pic);
                                        }
                                    }
                                }
                            }
                        }
                        UpdateOrderInfoAction?.Invoke();
                    }
                    catch
                    { }
                });

                Logging.Impl.Info(string.Format("req order info finish id={0}, status={1}", sOrderId, tOrderInfo.tOrderBase.iStatus));
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"异常:{e.ToString()}");
            }
        }

        private long lMTUid = 0;
        private long lCTUid = 0;

        public Action AdjustWindowHeightAction { get; set; } = null;

        public DelegateCommand AddPictureCmd {
            get {
                // A new DelegateCommand is built on each read of the property; its action keeps no
                // state of its own beyond the view-model fields.
                return new DelegateCommand(new Action<object>((obj) =>
                {
                    // 最多添加8张
                    try
                    {

                        OpenFileDialog showOpenFileDialog = new OpenFileDialog();
                        showOpenFileDialog.RestoreDirectory = true;
                        showOpenFileDialog.Multiselect = true;  // 允许多选
                        showOpenFileDialog.Filter = "图像文件|*.bmp;*.png;*.jpg;*.jpeg";

                        if (showOpenFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            bool bIsShowMaxPicNum = false;
                            // The placeholder is removed first so the eight-item check below
                            // counts only real pictures, and it is appended again afterwards only
                            // if room remains.
                            vApealPics.Remove(addPictureItem);

                            foreach (var path in showOpenFileDialog.FileNames)
                            {
                                //已经添加过了图片，忽略重复添加
                                if (dictLocalPicPath.ContainsKey(path))
                                    continue;

                                // For example, with 6 pictures and 3 new files selected, the count
                                // after removing the placeholder is 6. Two files bring it to 8,
                                // the third hits this check, sets the flag and stops, and no
                                // placeholder is added back.
                                if (vApealPics.Count == 8)
                                {
                                    //添加数量已经达到8个了
                                    bIsShowMaxPicNum = true;
                                    break;
                                }
                                ApealPicItem pic = new ApealPicItem();
                                pic.sPath = path;

                                //获取图片大小
                                System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
                                // The size is read before the upload starts, so lFileLength is
                                // ready for progress display.
                                pic.lFileLength = fileInfo.Length;
                                pic.lUpdateLength = 0;
                                vApealPics.Add(pic);
                                // The upload starts at once on a worker thread; the path is
                                // recorded only after it is queued, and it stays recorded even if
                                // the upload fails, until the item is deleted.
                                pic.upload();   // 文件上传

                                dictLocalPicPath.Add(path, 0);
                            }

                            if (vApealPics.Count < 8)
                            {
                                vApealPics.Add(addPictureItem);
                            }

                            // Called after each change to the list's length so the window can fit
                            // the new number of rows.
                            AdjustWindowHeightAction?.Invoke();
                            // 添加超过8张只显示8张，提示：仅添加8张
                            if (bIsShowMaxPicNum)
                            {
                                MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                                {
                                    MsgText = "最多可添加8张图片，已为你添加前8张。",
                                    OkContent = "确定",
                                    CancelVisible = false,
                                    pWnd = apealWin
                                });
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception($"异常:{e.ToString()}");
                    }
                }));
            }
        }

        public DelegateCommand DelPictureCmd
        {
            get
            {
                return new DelegateCommand(new Action<object>((obj) =>
                {
                    try
                    {

                        if (null == obj)
                        {
                            return;
                        }

                        ApealPicItem pic = obj as ApealPicItem;
                        if (null == pic)
                        {
                            return;
                        }

                        // Evaluated before removal: eight items with a real picture in the last
                        // slot means the list is full without the placeholder, which must come
                        // back after one is deleted. With seven pictures plus the placeholder,
                        // slot 7 has type 1, so nothing is appended.
                        bool isAppendAddButton = (vApealPics.Count == 8 && vApealPics[7].iItemType == 0);
                        // Stopping first halts the chunk loop of an upload that is still running
                        // for this item.
                        pic.stopUpload();       //停止上传
                        vApealPics.Remove(pic);
                        dictLocalPicPath.Remove(pic.sPath);

                        if (isAppendAddButton)
                        {
                            vApealPics.Add(addPictureItem);
                        }
                        AdjustWindowHeightAction?.Invoke();
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception($"异常:{e.ToString()}");
                    }
                }));
            }
        }


        public DelegateCommand SubmitCmd
        {
            get
            {
                // Validation runs on the calling thread so sErrorMsg is set at once; the
                // upload-state checks and the request run on a thread-pool thread.
                return new DelegateCommand(new Action<object>((pp) =>
                {
                    try
                    {

                        // 提交申诉
                        if (!CheckDetailInfo())
                        {
                            return;
                        }
                        //判断是否有图片没上传成功及没上传的图片
                        ThreadPool.QueueUserWorkItem((objPara) =>
                        {

                            bIsSubmitting = true;
                            DoSubmit();
                        }, null);
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception($"异常:{e.ToString()}");
                    }
                }));
            }

        }

        /// <summary>
        /// 提交申诉
        /// </summary>
        /// <returns></returns>
        private bool CheckDetailInfo()
        {
            try
            {
                sErrorMsg = "";

                // A reason or contact made only of whitespace is rejected, but the untrimmed
                // values are what get sent.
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



                // 是否有图片
                bool bHaveImage = false;
                // At least one real picture with a path is required; its upload state is checked
                // later, in DoSubmit.
                foreach(var item in vApealPics)
                {
                    if (item.iItemType == 0)
                    {
                        if (item.sPath.Length > 0)
                        {
                            bHaveImage = true;
                            break;
                        }
                    }
                }
                if (!bHaveImage)
                {
                    sErrorMsg = "请上传截图证据";
                }

                // Validity is read from sErrorMsg, so each failed check must leave a non-empty
                // message; an exception returns false below.
                return sErrorMsg.Length <= 0;
            }
            catch(Exception e)
            {
                Logging.Impl.Exception($"异常:{e.ToString()}");
            }

            return false;
        }

        
        /// <summary>
        /// 提交
        /// </summary>
        private void DoSubmit()
        {
            try
            {

                // 检查图片是否都上传成功
                bool bCanSubmit = true;
                // Items in init or stop state are not reported and do not block submission; they
                // add no URL to the request because their sFileUrl stays empty.
                foreach(var item in vApealPics)
                {
                    if (item.iItemType == 0)
                    {
                        // The first blocking item sets the message and ends the loop, so an
                        // uploading item ahead of a failed one shows the wait message.
                        if (item.iUploadState != ApealPicItem.UPLOAD_STATE.success)
                        {
                            if (item.iUploadState == ApealPicItem.UPLOAD_STATE.uploading)
                            {
                                sErrorMsg = "有文件正在上传，请等文件上传完后提交。";
                                bCanSubmit = false;
                                break;
                            }
                            if (item.iUploadState == ApealPicItem.UPLOAD_STATE.failt ||
                                item.iUploadState == ApealPicItem.UPLOAD_STATE.file_not_exist)
                            {
                                sErrorMsg = "有文件上传失败，请删除重试。";
                                bCanSubmit = false;
                                break;
                            }
                        }
                    }

                }

                if (!bCanSubmit)
                {
                    bIsSubmitting = false;
                    
                    return;
                }

                // The role taken from the order detail selects the request; both paths send the
                // same ACUserComplainInfo fields.
                if (bIsCustomer)
                {
                    SubmitCustomerComplain();
                }
                else
                {
                    SubmitMasterComplain();
                }

                
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"异常:{e.ToString()}");
            }
        }

        // 用户发起的投诉
        // 教练投诉则接口变一下，规则一样的
        private void SubmitCustomerComplain()
        {
            try
            {
                ACCTRequestComplainReq tReq = new ACCTRequestComplainReq();
                tReq.tId = MsgBus.CenterInfo.Instance.UserId();
                tReq.tInfo = new ACUserComplainInfo();
                tReq.tInfo.sOrderId = sOrderId;
                tReq.tInfo.lCTUid = lCTUid;
                tReq.tInfo.lMTUid = lMTUid;
                tReq.tInfo.sDes = sTextReason;
                tReq.tInfo.sPhone = sContactNumber;
                tReq.tInfo.vTestimony = new List<string>();
                // Only pictures with a non-empty sFileUrl are sent, so the testimony list holds
                // server URLs in display order.
                foreach(var pic in vApealPics)
                {
                    if (pic.iItemType == 0)
                    {
                        if (!string.IsNullOrEmpty(pic.sFileUrl)) // 上传成功才加
                        {
                            tReq.tInfo.vTestimony.Add(pic.sFileUrl);
                        }
                    }
                }

                // The reply goes to OnSubmitCustomerComplainFinish, which clears bIsSubmitting
                // before any check.
                NetImpl.Req(new TafReq
                {
                    Pack = Wup.WupHelper.MakeupPacket<ACCTRequestComplainReq>(tReq, "accompanyui", "acCTRequestComplain"),
                    ActOnCall = OnSubmitCustomerComplainFinish,
                    eReqMode = ReqMode.NoLimitedAsyncRetry
                });
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"异常:{e.ToString()}");
            }
        }

        private void OnSubmitCustomerComplainFinish(Wup.UniPacket obj, int id, int iRetCode, object objCallback)
        {
            try
            {
                string tips = "提交失败！";
                // Cleared first so each outcome of this callback, transport errors included, ends
                // the submitting state.
                bIsSubmitting = false;
                if (iRetCode != 0 || null == obj)
                {
                    sErrorMsg = tips;
                    Logging.Impl.Error(string.Format("req error! id={0}", sOrderId));
                    return;
                }

                ACCTRequestComplainRsp tRsp = Wup.WupHelper.PacketToResp<ACCTRequestComplainRsp>(obj);
                if (null == tRsp || null == tRsp.tRet)
                {
                    sErrorMsg = tips;
                    Logging.Impl.Error(string.Format("pack is null! id={0}", sOrderId));
                    return;
                }

                // Transport and decode failures show the generic message above; server-level
                // results are handled in HandleSubmitRspRet.
                HandleSubmitRspRet(tRsp.tRet);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"异常:{e.ToString()}");
            }
        }

        /// <summary>
        /// 处理提交申诉请求的返回结果
        /// </summary>
        /// <param name="ret"></param>
        private void HandleSubmitRspRet(ACCommRsp ret)
        {
            try
            {
                if (null == ret)
                {
                    return;
                }

                // iRet 0 means success: the form is locked and the window closed on the UI thread.
                // Any other value shows the server's sDes as the error.
                if (ret.iRet == 0)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {

                        try
                        {
                            vApealPics.Remove(addPictureItem);
                            bCanModify = false;
                            AdjustWindowHeightAction?.Invoke();
                            // The success box is parented to the window's owner because apealWin
                            // is closed right after it.
                            MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption()
                            {
                                MsgText = "提交成功！",
                                OkContent = "确定",
                                CancelVisible = false,
                                pWnd = apealWin.Owner
                            });
                            apealWin.Close();
                        }
                        catch
                        { }
                    });
                }
                else
                {
                    sErrorMsg = ret.sDes;
                    Logging.Impl.Info(string.Format("reqest error! id={0}, iRet={1},msg:{2}", sOrderId, ret.iRet, ret.sDes));
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"异常:{e.ToString()}");
            }
        }

        // 教练发起的回应，这个是教练投诉的，没有特殊操作
        private void SubmitMasterComplain()
        {
            try
            {
                // Builds the same payload as SubmitCustomerComplain but sends it through the
                // master response request.
                ACMTResponseComplainReq tReq = new ACMTResponseComplainReq();
                tReq.tId = MsgBus.CenterInfo.Instance.UserId();
                tReq.tInfo = new ACUserComplainInfo();
                tReq.tInfo.sOrderId = sOrderId;
                tReq.tInfo.lCTUid = lCTUid;
                tReq.tInfo.lMTUid = lMTUid;
                tReq.tInfo.sDes = sTextReason;
                tReq.tInfo.sPhone = sContactNumber;
                tReq.tInfo.vTestimony = new List<string>();
                foreach (var pic in vApealPics)
                {
                    if (pic.iItemType == 0)
                    {
                        if (!string.IsNullOrEmpty(pic.sFileUrl)) // 上传成功才加
                        {
                            tReq.tInfo.vTestimony.Add(pic.sFileUrl);
                        }
                    }
                }

                NetImpl.Req(new TafReq
                {
                    Pack = Wup.WupHelper.MakeupPacket<ACMTResponseComplainReq>(tReq, "accompanyui", "acMTResponseComplain"),
                    ActOnCall = OnSubmitMasterComplainComplainFinish,
                    eReqMode = ReqMode.NoLimitedAsyncRetry
                });
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"异常:{e.ToString()}");
            }
        }

        private void OnSubmitMasterComplainComplainFinish(Wup.UniPacket obj, int id, int iRetCode, object objCallback)
        {
            try
            {
                string tips = "提交失败！";
                // Follows the same steps as OnSubmitCustomerComplainFinish, with its own log text,
                // and ends in the same HandleSubmitRspRet.
                bIsSubmitting = false;
                if (iRetCode != 0 || null == obj)
                {
                    sErrorMsg = tips;
                    Logging.Impl.Error(string.Format("req error, id={0}", sOrderId));
                    return;
                }

                ACMTResponseComplainRsp tRsp = Wup.WupHelper.PacketToResp<ACMTResponseComplainRsp>(obj);
                if (null == tRsp || null == tRsp.tRet)
                {
                    sErrorMsg = tips;
                    Logging.Impl.Error(string.Format("pack is null, id={0}", sOrderId));
                    return;
                }

                HandleSubmitRspRet(tRsp.tRet);

            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"异常:{e.ToString()}");
            }
        }

    }

}
