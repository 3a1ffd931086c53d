/*
 * Picks the hint text for an order's action bar from four bound values: the state as an int, an
 * employer flag as a bool, a memo string and an action-bar string. A non-empty memo wins over
 * everything else. Otherwise the text depends on whether the viewer is the employer and on the
 * state. A wrong count or wrong types, an unlisted state or any exception gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZENROLIX.JiaoyouOrder.Convert
{
    /// <summary>
    /// 通过订单状态和是否甲方(employer)转换为操作栏的文本
    /// </summary>
    public class OrderStateToActionPannelTextConvert : IMultiValueConverter
    {
        private static readonly Lazy<OrderStateToActionPannelTextConvert> lazy = new Lazy<OrderStateToActionPannelTextConvert>(() => new OrderStateToActionPannelTextConvert());

        public static OrderStateToActionPannelTextConvert Instance => lazy.Value;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string s = "";
            try
            {
                // All four checks must pass; a null string fails its is test, so nothing is read
                // and the empty default comes back.
                if (values.Length == 4 && values[0] is int && values[1] is bool && values[2] is string && values[3] is string)
                {
                    int iState = (int)values[0];
                    bool isEmployer = (bool)values[1];
                    string memo = (string)values[2];
                    string actionBar = (string)values[3];
                    if (memo.Length > 0)
                    {
                        return memo;
                    }
                    if (isEmployer)
                    {
                        if (iState == (int)ORDER_STATE.State_UnConfirm)            //待确认
                        {
                            s = "是否接单";
                        }
                        else if (iState == (int)ORDER_STATE.State_ProServiceing || iState == (int)ORDER_STATE.State_Service_Hotline)    //对方开始服务,热线服务
                        {
                            s = "是否立即为对方服务？";
                        }
                        else if (iState == (int)ORDER_STATE.State_ApplyRefund) //申请退款
                        {
                            // For a refund request the employer sees the bound action-bar string
                            // as it is, not fixed text.
                            s = actionBar;
                        }
                    }
                    else
                    {
                        // The non-employer side has its own set of states; states handled only on
                        // the employer side, such as State_UnConfirm, give an empty string here.
                        if (iState == (int)ORDER_STATE.State_WaitPay)                   //等待支付
                        {
                            s = "你与该大神有一笔待支付订单";
                        }
                        else if (iState == (int)ORDER_STATE.State_ProPreService)        //同意服务时
                        {
                            s = "对方可立即为您服务，请沟通后再同意";
                        }
                        else if (iState == (int)ORDER_STATE.State_ProStartService)      //对方同意服务
                        {
                            s = "请确保服务后完成订单，完成钱款将进入对方账户";
                        }
                    }
                }
            }
            catch { }
            return s;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
