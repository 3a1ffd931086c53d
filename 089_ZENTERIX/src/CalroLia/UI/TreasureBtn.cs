using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using CalroLia.Helper;

namespace CalroLia.UI
{
    /// <summary>
    /// The room's treasure-box entrance: a click opens the welfare window, one at a time.
    /// </summary>
    public class TreasureBtn : Button
    {
        private static WelfareCenterWnd _welfareWnd;

        static TreasureBtn()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreasureBtn),
                new FrameworkPropertyMetadata(typeof(TreasureBtn)));
        }

        protected override void OnClick()
        {
            base.OnClick();
            try
            {
                if (_welfareWnd == null)
                {
                    var wnd = new WelfareCenterWnd();
                    var owner = FXService.Instance.GetMainWnd();
                    if (owner != null && owner.IsLoaded)
                    {
                        wnd.Owner = owner;
                    }
                    GrayFilterManager.Instance.WelfareCenterActGrayFilter += wnd.WelfareCenterActGrayFilter;
                    wnd.Closed += (s, e) =>
                    {
                        GrayFilterManager.Instance.WelfareCenterActGrayFilter -= wnd.WelfareCenterActGrayFilter;
                        _welfareWnd = null;
                    };
                    _welfareWnd = wnd;
                }
                _welfareWnd.ShowEx();
                _welfareWnd.Activate();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
