/*
 * Confirmation dialog bound to TVViewModel.Instance() that shows a caller-supplied note. OK sets
 * DialogResult true, Cancel sets it false, and a left-button press drags the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra.Log;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.Common
{
    /// <summary>
    /// EnsureOpenWnd.xaml 的交互逻辑
    /// </summary>
    public partial class EnsureOpenWnd : Window
    {
        public EnsureOpenWnd()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        public void SetContent(string content)
        {
            // No check is made here, unlike TipWnd.ShowWnd, so an empty string is shown as a blank
            // note.
            NoteTextBlock.Text = content;
        }

        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }

        private void OnClickOK(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws InvalidOperationException when the left button is not down, so
                // it is called only while ButtonState is Pressed; any other exception is logged.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }
    }
}
