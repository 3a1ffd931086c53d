using System;
using System.Windows;

namespace BelvaTra.MsgBox
{
    /// <summary>
    /// One message box. Nothing shows when MsgText is empty; Act gets whether OK was chosen.
    /// </summary>
    public class MsgBoxOption
    {
        public string MsgText { get; set; } = "";
        public string TitleText { get; set; } = "提示";
        public bool CancelVisible { get; set; } = true;
        public bool OkVisible { get; set; } = true;
        public string OkContent { get; set; } = "确定";
        public string CancelContent { get; set; } = "取消";
        public IconType Icon { get; set; }
        public bool IconVisible { get; set; } = true;
        /// <summary>NaN keeps the window's own line height.</summary>
        public double TextLineHeight { get; set; } = double.NaN;
        public bool CheckboxVisible { get; set; }
        public bool Topmost { get; set; }
        /// <summary>Owner; null lets the main window own the box.</summary>
        public Window ParentWnd { get; set; }
        public Action<bool> Act { get; set; }
    }

    public class ToastOption
    {
        public string ToastText { get; set; } = "";
        public ToastType ToastType { get; set; }
    }
}
