/*
 * A WPF user control that shows or hides itself when a tool window reports mouse enter, leave,
 * move and auto-hide events, each with an integer mode matched against ToolsWndMode values. It
 * switches only between Visible and Hidden, not Collapsed, so it keeps its layout space. It is
 * shown only when the shared view model's bCanReplay flag is set, and each handler logs exceptions
 * instead of throwing them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.PlayerModel.ViewModel;
using BelvaTra.Log;

namespace Zenterix.PlayerModel
{
    /// <summary>
    /// ReplayLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ReplayLayout : UserControl
    {
        public ReplayLayout()
        {
            // The shared view model becomes the DataContext before InitializeComponent, so XAML
            // bindings resolve against it as soon as the markup loads.
            this.DataContext = PlayerVM.Vm;
            InitializeComponent();
            this.Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            //占位，不影响布局
            this.Show(false);
        }

        public void OnToolWndMouseEnter(int mode)
        {
            try
            {
                switch(mode)
                {
                    // In bottom mode, entering hides the control even if replay is allowed; in any
                    // other mode it shows only while bCanReplay is true.
                    case (int)Zenterix.PlayerModel.ViewModel.ToolsWndMode.BottomMode:
                        this.Show(false);
                        break;
                    default:
                        if (PlayerVM.Vm.bCanReplay)
                        {
                            Show(true);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception("Exception : " + ex.Message, null);
            }
        }

        public void OnToolWndMouseLeave(int mode)
        {
            try
            {
                this.Show(false);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception("Exception : " + ex.Message, null);
            }
        }

        public void OnToolWndMouseMove(int mode)
        {
            try
            {
                switch (mode)
                {
                    // In bottom mode a move does nothing, so the control stays hidden as the enter
                    // handler left it.
                    case (int)Zenterix.PlayerModel.ViewModel.ToolsWndMode.BottomMode:
                        break;
                    default:
                        if (PlayerVM.Vm.bCanReplay)
                        {
                            Show(true);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception("Exception : " + ex.Message, null);
            }
        }

        public void OnToolWndAutoHide(int mode)
        {
            try
            {
                // In full-screen mode auto-hide leaves the visibility as it is.
                if (mode != (int)Zenterix.PlayerModel.ViewModel.ToolsWndMode.FullScreenMode)
                {
                    this.Show(false);
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception("Exception : " + ex.Message, null);
            }
        }

        private void Show(bool show)
        {
            if (show == true)
            {
                // Visibility is only assigned when it differs from the requested state.
                if (this.Visibility != Visibility.Visible)
                {
                    this.Visibility = Visibility.Visible;
                }
            }
            else
            {
                if (this.Visibility != Visibility.Hidden)
                {
                    this.Visibility = Visibility.Hidden;
                }
            }
        }
    }
}
