using System;

namespace Zenterix.MessageBus.CmdSpeak
{
    public class SpeakConent
    {
        public string sContent { get; set; } = "";
    }

    public class IsCanSpeak
    {
        public Action<bool> act { get; set; }
    }

    public class IsCanSpeakOfFrequentlyRsp
    {
        public bool bCanSpeak { get; set; }
        public string sForbidTipText { get; set; } = "";
    }

    public class IsCanSpeakOfFrequentlyReq
    {
        public Action<IsCanSpeakOfFrequentlyRsp> act { get; set; }
    }
}
