/*
 * A general download notice for the Jce wire format: iCmdType names the action, sDownloadUrl names
 * the task, and vData holds raw bytes that this class does not interpret. The fields use tags 0 to
 * 2, and none of them is required on read.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace DownloadTaf
{
    //下载进度、暂停、取消等通知消息基础结构
    public sealed class DLMsgBaseNotice : JceStruct
    {
        //@see DLActionType_Progress/DLActionType_Pause/DLActionType_Cancel/DLActionType_Completed
        public int iCmdType { get; set; }
        public string sDownloadUrl { get; set; }
        public List<byte> vData { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            iCmdType = _is.Read(iCmdType, 0, false);
            sDownloadUrl = _is.Read(sDownloadUrl, 1, false);
            vData = _is.Read(vData, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCmdType, 0);
            _os.Write(sDownloadUrl, 1, true);
            _os.Write(vData, 2);
        }
    }
}
