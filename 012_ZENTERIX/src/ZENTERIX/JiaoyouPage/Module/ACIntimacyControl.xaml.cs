/*
 * Runs intimacy effects as one lazily created instance whose data context is the shared JiaoyouVM,
 * and hands itself to that view model so the view model can reach it. Each effect starts at a
 * fixed point near the control's bottom-right corner and ends at a screen position converted into
 * the control's own coordinates; clearing is handed off to a UI helper.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoyouPage.LocalUI;
using Zenterix.JiaoyouPage.ViewModel;

namespace Zenterix.JiaoyouPage.Module
{
    /// <summary>
    /// ACIntimacyControl.xaml 的交互逻辑
    /// </summary>
    public partial class ACIntimacyControl : UserControl
    {
        private static System.Lazy<ACIntimacyControl> lazyInstance = new System.Lazy<ACIntimacyControl>(() => new ACIntimacyControl());
        public static ACIntimacyControl Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }
        private JiaoyouVM vm;

        public ACIntimacyControl()
        {
            this.InitializeComponent();
            this.vm = JiaoyouVM.Instance;
            DataContext = this.vm;
            // The view model keeps a reference to this control, so the constructor must run before
            // the view model asks for effects.
            this.vm.ACIntimacyEffectCtrl = this;
        }

        public void AddACIntimacyEffectAnimation(long lEnterUid, double pEndX, double pEndY)
        {
            try
            {
            // The start is (ActualWidth - 100, ActualHeight - 135); for an 800 by 600 control that
            // gives (700, 465).
            Point pStart = new Point(this.ActualWidth - 115 - 40 + 55, this.ActualHeight - 115 - 40 + 20);
            // PointFromScreen throws if the control is not connected to a presentation source, and
            // the surrounding try absorbs that.
            Point pEnd = this.PointFromScreen(new Point(pEndX, pEndY));

            this.ACIntimacyEffectCtrl.SetAnimation(pStart, pEnd, lEnterUid);
            }
            catch
            {
            }
        }

        public void CleanEffect()
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    // This inner try is needed because the lambda runs later through the helper,
                    // outside the reach of the outer catch.
                    try
                    {
                        this.ACIntimacyEffectCtrl.ClearData();
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }
        
    }
}
