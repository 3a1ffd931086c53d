/*
 * Holds one shared order window whose data context is the shared AccompanyOrderVM. The window is
 * built once by a static initializer and reached through Instance(), and closing it only hides it
 * so the same instance can be shown again. When built, it subscribes on ThDispatcher to close
 * notices and hides itself on the UI thread when one arrives. The two price boxes block typed text
 * containing characters other than digits, dots and minus signs, and the order button hands off to
 * the view model's CheckAndSendOrder.
 */
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using BelvaTra.Dispatcher;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    using AccompanyOrderWindowCloseNotice = Zenterix.MessageBus.CmdJiaoYou.AccompanyOrderWindowCloseNotice;
    public partial class AccompanyOrder : Window
    {
        private AccompanyOrderVM _vm;
        /// <summary>
        /// Built during type initialization, so the window exists as soon as the class is first
        /// used; the private constructor makes this the only instance.
        /// </summary>
        static AccompanyOrder _instance = new AccompanyOrder ();
       
        public static AccompanyOrder Instance ()
        {
            return _instance;
        }

        private  AccompanyOrder()
        {
            _vm = AccompanyOrderVM.Instance;
            this.DataContext = _vm;
            this.InitializeComponent ();
            // The subscription key is the notice type's full name string, and payloads of any
            // other type are ignored.
            ThDispatcher.Current.Register (typeof (AccompanyOrderWindowCloseNotice).ToString (), ( object obj ) => {
                try
                {
                    if ( !( obj is AccompanyOrderWindowCloseNotice ) )
                        return;
                    // The hide is marshalled to the UI thread because the dispatcher callback may
                    // run on another thread.
                    DispatcherHelper.InvokeOnUIAsync ( ()=> { this.Hide ( ); } );
                }
                catch ( System.Exception  )
                {
                }
            });
        }

       

        private void OrderButton_Click(object sender, RoutedEventArgs e)
        {
            _vm.CheckAndSendOrder ();
        }

       

      

        private void Title_OnMouseLeftButtonDown ( object sender, MouseButtonEventArgs e )
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove is only valid while the left button is held, and any exception it
                // throws is swallowed.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch ( Exception  )
            {
            }
        }
        private void CloseButton_OnClick ( object sender, RoutedEventArgs e )
        {
            this.Hide ();
        }

        private void MaxPriceTB_OnPreviewTextInput ( object sender, TextCompositionEventArgs e )
        {
            // A match blocks the input: "12.5" or "-3" passes, while "a" or "1a" contains a
            // disallowed character and is blocked.
            Regex regex = new Regex ( "[^0-9.-]+" );
            e.Handled = regex.IsMatch ( e.Text );
        }

        private void MinPriceTB_OnPreviewTextInput ( object sender, TextCompositionEventArgs e )
        {
            Regex regex = new Regex ( "[^0-9.-]+" );
            e.Handled = regex.IsMatch ( e.Text );
        }

        public void CloseWindow ()
        {
            this.Hide ();
        }
    }
}
