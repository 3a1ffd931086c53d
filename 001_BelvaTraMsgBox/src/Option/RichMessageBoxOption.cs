/*
 * Settings for RichWnd: the message text, which may hold a link, Cancel visibility, the button
 * captions, an icon number and a bool callback.
 */
namespace BelvaTra.MsgBox.Option
{
    public class RichMessageBoxOption
    {
        public string MsgText { get; set; } = "";
        public bool CancelVisible { get; set; } = true;
        public string OkContent { get; set; } = "确定";
        public string CancelContent { get; set; } = "取消";
        public int IconType { get; set; } = 1;
        public System.Action<bool> act { get; set; }
    }
}
