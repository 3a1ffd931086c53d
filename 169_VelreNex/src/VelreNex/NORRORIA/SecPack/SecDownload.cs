/*
 * Defines single-file and multi-file download messages. SecDownloadReq describes one file, and
 * SecMultiDownloadReq wraps a list of them under one task GUID. SecDownloadProgress reports an
 * integer progress, while SecDownloadRsp and SecMultiDownloadRsp return per-file results. Nested
 * lists are Jce lists of structs, so each element is encoded by its own WriteTo and rebuilt by its
 * own ReadFrom. Changing a tag in SecDownloadReq or SecDownloadRsp therefore changes both the
 * single form and the list form.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.NORRORIA.SecPack
{
    public class SecDownloadReq : JceStruct
    {
        public string sTaskGuid { get; set; }
        /// <summary>
        /// Defaults to "zip", so a request built without setting it, or decoded without tag 1,
        /// names that type.
        /// </summary>
        public string sFileType { get; set; } = "zip";
        public string sDownloadUrl { get; set; }
        public string sSavePath { get; set; }
        public string sFileMd5 { get; set; } = "";
        /// <summary>
        /// iShowProgress is an int flag at tag 5. SecDownloadProgress also reports progress as an
        /// int, unlike the double used by HYDownloadTaskProgressUpdate.
        /// </summary>
        public int iShowProgress { get; set; }
        public string sResId { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            sFileType = _is.Read(sFileType, 1, false);
            sDownloadUrl = _is.Read(sDownloadUrl, 2, false);
            sSavePath = _is.Read(sSavePath, 3, false);
            sFileMd5 = _is.Read(sFileMd5, 4, false);
            iShowProgress = _is.Read(iShowProgress, 5, false);
            sResId = _is.Read(sResId, 6, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, false);
            _os.Write(sFileType, 1, false);
            _os.Write(sDownloadUrl, 2, false);
            _os.Write(sSavePath, 3, true);
            _os.Write(sFileMd5, 4, false);
            _os.Write(iShowProgress, 5);
            _os.Write(sResId, 6, false);
        }
    }
    public class SecDownloadProgress : JceStruct
    {
        public string sTaskGuid { get; set; }
        public int iProgress { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            iProgress = _is.Read(iProgress, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, false);
            _os.Write(iProgress, 1);
        }
    }

    public class SecMultiDownloadReq : JceStruct
    {
        public string sTaskGuid { get; set; }
        public List<SecDownloadReq> vDownloadList { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            // Each element of the list at tag 1 is a complete SecDownloadReq with its own tags 0
            // to 6, nested inside this struct's tag space.
            vDownloadList = (List<SecDownloadReq>)_is.Read(vDownloadList, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, false);
            _os.Write(vDownloadList, 1);
        }
    }

    /// <summary>
    /// 单文件下载回包
    /// </summary>
    public class SecDownloadRsp : JceStruct
    {
        /// <summary>
        /// iSucceed at tag 0 and iErrorCode at tag 4 are separate ints, so a result can report both
        /// a status and a code. sResId defaults to "", so an absent tag 3 leaves an empty id.
        /// </summary>
        public int iSucceed { get; set; }
        public string sTaskGuid { get; set; } // 任务ID
        public string sMessage { get; set; } // 状态信息
        public string sResId { get; set; } = ""; // RES资源ID
        public int iErrorCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iSucceed = _is.Read(iSucceed, 0, false);
            sTaskGuid = _is.Read(sTaskGuid, 1, false);
            sMessage = _is.Read(sMessage, 2, false);
            sResId = _is.Read(sResId, 3, false);
            iErrorCode = _is.Read(iErrorCode, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSucceed, 0);
            _os.Write(sTaskGuid, 1, false);
            _os.Write(sMessage, 2, false);
            _os.Write(sResId, 3, false);
            _os.Write(iErrorCode, 4);
        }
    }

    public class SecMultiDownloadRsp : JceStruct
    {
        public string sTaskGuid { get; set; } // 任务ID
        /// <summary>
        /// vResult holds SecDownloadRsp items at tag 1, each encoded with its own tags 0 to 4.
        /// </summary>
        public List<SecDownloadRsp> vResult { get; set; } // 出错的任务及其他状态信息

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            vResult = (List<SecDownloadRsp>)_is.Read(vResult, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, false);
            _os.Write(vResult, 1);
        }
    }
}
