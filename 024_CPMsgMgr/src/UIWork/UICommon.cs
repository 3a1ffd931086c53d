/*
 * Request and response message types: empty feedback-window markers, and a settings-operation
 * request that names its operation type.
 */
using System;

namespace CP.MsgMgr.UIWork
{
    public class ShowFeedbackReq
    {
        public ShowFeedbackReq()
        {
        }
    }

    public class ShowFeedbackRsp
    {
        public ShowFeedbackRsp()
        {
        }
    }

    public class SettingsOperationReq
    {
        public SettingsOperateType Type { get; set; }
    }
}
