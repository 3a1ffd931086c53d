/*
 * Declares four JCE request structs that each start with an AdvReq at tag 0 and add their own
 * fields. OfflineReq adds a trace id, TreasureBoxTaskReq a form type and key, ChatTopBannerReq a
 * turn counter and trace id, and TreasureBoxVideoReq an icon URL and box type. Reading and writing
 * use the same tag for each field.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    public class OfflineReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }
        public string TraceId { get; set; } = "";
        
        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = ins.Read(AdvReqInfo, 0, false);
            TraceId = ins.Read(TraceId, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvReqInfo, 0);
            ous.Write(TraceId, 1);
        }
    }

    /// <summary>
    /// FormType has no initializer, so it is 0 until assigned or read from tag 1. UuidKey falls
    /// back to empty.
    /// </summary>
    public class TreasureBoxTaskReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }
        public int FormType { get; set; }//1半屏 2聊天窗口
        public string UuidKey { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = ins.Read(AdvReqInfo, 0, false);
            FormType = ins.Read(FormType, 1, false);
            UuidKey = ins.Read(UuidKey, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvReqInfo, 0);
            ous.Write(FormType, 1);
            ous.Write(UuidKey, 2);
        }
    }

    public class ChatTopBannerReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }
        /// <summary>
        /// Turn starts at 1 and keeps that value when ReadFrom finds no tag 1.
        /// </summary>
        public int Turn { get; set; } = 1;
        public string TraceId { get; set; } = "";
        
        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = ins.Read(AdvReqInfo, 0, false);
            Turn = ins.Read(Turn, 1, false);
            TraceId = ins.Read(TraceId, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvReqInfo, 0);
            ous.Write(Turn, 1);
            ous.Write(TraceId, 2);
        }
    }

    /// <summary>
    /// Both string fields default to empty, so a stream without tag 1 or tag 2 leaves them empty
    /// rather than null.
    /// </summary>
    public class TreasureBoxVideoReq : JceStruct
    {
        public AdvReq AdvReqInfo { get; set; }
        public string BoxIconUrl { get; set; } = "";
        public string BoxType { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            AdvReqInfo = ins.Read(AdvReqInfo, 0, false);
            BoxIconUrl = ins.Read(BoxIconUrl, 1, false);
            BoxType = ins.Read(BoxType, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvReqInfo, 0);
            ous.Write(BoxIconUrl, 1);
            ous.Write(BoxType, 2);
        }
    }
}
