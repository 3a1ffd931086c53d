/*
 * Main gamble window bound to the singleton GambleViewModel. Each time it becomes visible it asks
 * the view model to register the gamble group. Its close button hands closing to the view model
 * and then activates the application's main window, and the body can be dragged to move it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BelvaTra.Log;
using Zenterix.ExtraBoxs.Module.GambleView.ViewModel;

namespace Zenterix.ExtraBoxs.Module.GambleView
{
    public partial class GambleWnd
    {
        public GambleWnd()
        {
            InitializeComponent();
            DataContext = GambleViewModel.Instance;
            // Subscribed in the constructor, so the very first show already triggers registration.
            this.IsVisibleChanged += GambleWnd_IsVisibleChanged;
        }

        private void GambleWnd_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue holds the boxed bool for IsVisible; only a change to visible registers,
                // and hiding does nothing.
                if (Boolean.Parse(e.NewValue.ToString()))
                {
                    GambleViewModel.Instance.RegistGambleGroup();
                }
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closing is done by the view model rather than by Close on this window; the main
                // window is activated afterwards to take focus.
                GambleViewModel.Instance.CloseGambleWnd();
                Application.Current.MainWindow.Activate();
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove needs the left button held, so it is called only while the press is
                // still down.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }

    }
}
