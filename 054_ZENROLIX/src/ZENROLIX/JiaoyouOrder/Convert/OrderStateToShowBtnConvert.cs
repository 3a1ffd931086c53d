/*
 * Decides whether one of the two action-bar buttons is visible, from the same inputs as
 * OrderStateToBtnTextConvert: the order state (int) and a side flag (bool) as values, and "0" or
 * "1" as the parameter for the left or right slot. Only the slot, flag and state combinations
 * listed here give Visible. Everything else stays Collapsed, including bad input and exceptions,
 * so the button takes up no layout space.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZENROLIX.JiaoyouOrder.Convert
{
    public class OrderStateToShowBtnConvert : IMultiValueConverter
    {
        private static readonly Lazy<OrderStateToShowBtnConvert> lazy = new Lazy<OrderStateToShowBtnConvert>(() => new OrderStateToShowBtnConvert());

        public static OrderStateToShowBtnConvert Instance => lazy.Value;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility ed = Visibility.Collapsed;
            try
            {
                if (values.Length != 2 || parameter == null)
                {
                    return ed;
                }
                if (values[0] is int && values[1] is bool)
                {
                    int iState = int.Parse(values[0].ToString());
                    bool left = bool.Parse(values[1].ToString());
                    string t = parameter.ToString();
                    if (t == "0")                                               //左侧
                    {
                        if (left)
                        {
                            // With the flag set, the left slot shows only for refusing an order or
                            // a refund; the 提交举证 and 已举证 captions that the text converter gives
                            // for the refund-proof states stay hidden.
                            if (iState == (int)ORDER_STATE.State_UnConfirm || iState == (int)ORDER_STATE.State_ApplyRefund)                      //拒绝订单,拒绝退款
                            {
                                ed = Visibility.Visible;
                            }
                        }
                        else
                        {
                            // With the flag clear, the left slot shows only for 拒绝服务; the 取消订单,
                            // 申请退款, 申诉 and 申诉中 captions stay hidden.
                            if (iState == (int)ORDER_STATE.State_ProPreService)                 //拒绝服务
                            {
                                ed = Visibility.Visible;
                            }
                        }
                    }
                    else if (t == "1")                                          //右侧
                    {
                        if (left)
                        {
                            // State_ProPreService is not listed here, so its 立即服务 caption in the
                            // flag-set right slot stays hidden.
                            if (iState == (int)ORDER_STATE.State_UnConfirm
                                || iState == (int)ORDER_STATE.State_ProServiceing
                                || iState == (int)ORDER_STATE.State_ApplyRefund
                                || iState == (int)ORDER_STATE.State_Service_Hotline)          //确认订单、立即服务、同意退款
                            {
                                ed = Visibility.Visible;
                            }
                        }
                        else
                        {
                            // Three states show here; the other states captioned 完成订单, such as
                            // State_ApplyRefund, stay collapsed.
                            if (iState == (int)ORDER_STATE.State_ProPreService              //同意服务
                                || iState == (int)ORDER_STATE.State_WaitPay                 //支付
                                || iState == (int)ORDER_STATE.State_ProStartService)   //完成订单
                            {
                                ed = Visibility.Visible;
                            }
                        }
                    }
                }
            }
            catch { }
            return ed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
