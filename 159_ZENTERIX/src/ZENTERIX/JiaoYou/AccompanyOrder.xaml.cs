/*
 * A single, reused WPF window for placing an accompany order. It binds to the shared
 * AccompanyOrderVM and passes the order button to that view model's CheckAndSendOrder. The window
 * hides rather than closes, both from its close button and when an AccompanyOrderWindowCloseNotice
 * arrives on the message bus. Because of that, Instance keeps returning the same window, and the
 * bus handler is registered only once, in the private constructor.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Zenterix.JiaoYou.ViewModel;
using Zenterix.MessageBus.CmdJiaoYou;
using CommImpl = Zenterix.MessageBus.CommImpl;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.JiaoYou
{
    /// <summary>
    /// AccompanyOrder.xaml 的交互逻辑
    /// </summary>
    public partial class AccompanyOrder : Window
    {
        private AccompanyOrderVM _vm;
        private static AccompanyOrder _instance;

        public static AccompanyOrder Instance()
        {
            return _instance ?? (_instance = new AccompanyOrder());
        }
        private AccompanyOrder()
        {
            _vm = AccompanyOrderVM.Instance();
            DataContext = _vm;
            InitializeComponent();
            UseLayoutRounding = true;
            MinPriceTB.CaretBrush = global::System.Windows.Media.Brushes.White;
            MaxPriceTB.CaretBrush = global::System.Windows.Media.Brushes.White;
            RemarkTB.CaretBrush = global::System.Windows.Media.Brushes.White;
            // The bus callback is not assumed to run on the UI thread, so Hide goes through
            // CheckBeginInvokeOnUI. The type check drops any other message that reaches this
            // delegate.
            Impl.Register(typeof(AccompanyOrderWindowCloseNotice),(s)=>
            {
                try
                {
                    if (!(s is AccompanyOrderWindowCloseNotice))
                    {
                        return;
                    }
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        Hide();
                    });
                }
                catch (Exception)
                {
                }
               
            });
        }

        private void OrderButton_Click(object sender, RoutedEventArgs e)
        {
            _vm.CheckAndSendOrder();
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down, hence the ButtonState check and
                // the empty catch.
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

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Hiding keeps the singleton usable, because a closed WPF window cannot be shown
            // again.
            Hide();
        }

        private void MaxPriceTB_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any typed text containing a character other than a digit, '.' or '-' is marked
            // handled and so rejected. The filter works per keystroke, so "7" passes and "a" is
            // blocked, but "1.-2." can still be built up one character at a time.
            Regex re = new Regex("[^0-9.-]+");
            e.Handled = re.IsMatch(e.Text);
        }

        private void MinPriceTB_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex re = new Regex("[^0-9.-]+");
            e.Handled = re.IsMatch(e.Text);  
        }
    }
}
