/*
 * A yes/no dialog bound to whatever TVViewModel.Instance() returns. The sure button ends it with
 * DialogResult true, close ends it with false, and a left press drags it.
 */
using BelvaTra;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace Zenterix.ExtraBoxs.Module.TVView.Module
{
  
    /// <summary>
    /// ToBeFansWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ToBeFansWnd : Window
    {
        public ToBeFansWnd()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

    

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This only works under ShowDialog, where setting DialogResult closes the window
                // and becomes ShowDialog's return value. Under Show it throws, and the catch keeps
                // the window open.
                DialogResult = false;
            }
            catch (Exception)
            {
            }
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        private void sureBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
            }
            catch (Exception)
            {
            }
        }
      
    }
  
}
