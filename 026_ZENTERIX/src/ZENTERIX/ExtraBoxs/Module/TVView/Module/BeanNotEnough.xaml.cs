/*
 * A yes/no dialog whose message reports a low gold-bean or silver-bean balance, chosen by a
 * constructor flag. The sure and close buttons end it with DialogResult true or false, and a left
 * press anywhere that reaches the window drags it.
 */
using System.Windows.Markup;

using BelvaTra;

using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
namespace Zenterix.ExtraBoxs.Module.TVView.Module
{
    public partial class BeanNotEnough : Window
    {

        /// <summary>
        /// bShowGold defaults to false, so new BeanNotEnough() shows the silver-bean text.
        /// </summary>
        public BeanNotEnough(bool bShowGold = false)
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
            if (bShowGold)
            {
                TipTextBlock.Text = "金豆余额不足，请去充值！";
            }
            else
            {
                TipTextBlock.Text = "银豆余额不足，请去充值！";
            }
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult closes the window only when it was opened with ShowDialog.
                // After a plain Show it throws, the catch drops the exception, and the window
                // stays open.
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
