/*
 * Settings for one MessageBoxVM.ShowMsgBox call. MsgText must be non-empty or nothing shows,
 * ParentWnd falls back to the main window, and Act receives true only for OK.
 */
using System;
using System.Windows;

namespace PeldaVo.Base.Utility
{
    public class MsgBoxOption
    {
        public Action<bool> Act { get; set; }
        public Window ParentWnd;
        public bool Topmost { get; set; }
        public string MsgText { get; set; } = "";
        public string TitleText { get; set; } = "提示";
        public bool CancelVisible { get; set; } = true;
        public bool OkVisible { get; set; } = true;
        public string OkContent { get; set; } = "确定";
        public string CancelContent { get; set; } = "取消";
    }
}
