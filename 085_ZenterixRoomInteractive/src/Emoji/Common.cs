/*
 * Data holders for a download request (URL, file name, EmojiType and an opaque callback object)
 * and for a bool/object callback paired with its parameter.
 */
using Zenterix.MsgBus;

namespace Zenterix.RoomInteractive.Emoji
{
    public class DownLoadInfo
    {
        public string sUrl = "";
        public string sFileName = "";
        public object objCallback;//传入回调
        public EmojiType eType = EmojiType.Small;

    }


    public class CallBackClass
    {
        public System.Action<bool, object> callBackAction;
        public object callBackParam;
    }
}
