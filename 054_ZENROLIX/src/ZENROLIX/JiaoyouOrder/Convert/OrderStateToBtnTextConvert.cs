/*
 * Chooses the caption for one of the two buttons in the order action bar. The values are the order
 * state (int) and a side flag (bool), and the parameter picks the slot: "0" for the left button
 * and "1" for the right. Each combination of slot, flag and state maps to at most one caption. Any
 * other case gives an empty string, including a wrong value count, a null parameter or other
 * parameter text. OrderStateToShowBtnConvert decides visibility from the same inputs, so a caption
 * here can belong to a button that converter collapses, and the two must be changed together.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZENROLIX.JiaoyouOrder.Convert
{
    /// <summary>
    /// 通过订单状态和是否左侧(left)转换为按钮的文本
    /// </summary>
    public class OrderStateToBtnTextConvert : IMultiValueConverter
    {
        private static readonly Lazy<OrderStateToBtnTextConvert> lazy = new Lazy<OrderStateToBtnTextConvert>(() => new OrderStateToBtnTextConvert());

        /// <summary>
        /// 获取该类的实例
        /// </summary>
        public static OrderStateToBtnTextConvert Instance => lazy.Value;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string s = "";
            try
            {
                if (values.Length != 2 || parameter == null)
                {
                    return s;
                }
                // The type tests already guarantee an int and a bool, so parsing their ToString
                // text gives back the same values.
                if (values[0] is int && values[1] is bool)
                {
                    int iState = int.Parse(values[0].ToString());
                    bool left = bool.Parse(values[1].ToString());
                    // The parameter is compared as text, so it can be a string or any object whose
                    // ToString gives "0" or "1".
                    string t = parameter.ToString();
                    if (t == "0")                                               //左侧
                    {
                        if (left)
                        {
                            // With the flag set, the left slot also covers the proof steps of a
                            // refund dispute: State_ApplyRefResource gets 提交举证 and
                            // State_HadRefResource gets 已举证.
                            if (iState == (int)ORDER_STATE.State_UnConfirm)        //拒绝订单
                            {
                                s = "拒绝订单";
                            }
                            else if (iState == (int)ORDER_STATE.State_ApplyRefund)     //拒绝退款
                            {
                                s = "拒绝退款";
                            }
                            else if (iState == (int)ORDER_STATE.State_ApplyRefResource) //提交举证
                            {
                                s = "提交举证";
                            }
                            else if (iState == (int)ORDER_STATE.State_HadRefResource)   //已举证
                            {
                                s = "已举证";
                            }
                        }
                        else
                        {
                            // With the flag clear, State_ApplyRefResource reads 申诉中 in this slot,
                            // while the right slot reads 完成订单 for the same state.
                            if (iState == (int)ORDER_STATE.State_WaitPay || iState == (int)ORDER_STATE.State_UnConfirm)                     //取消订单
                            {
                                s = "取消订单";
                            }
                            else if (iState == (int)ORDER_STATE.State_ProStartService || iState == (int)ORDER_STATE.State_ProServiceing)  //申请退款
                            {
                                s = "申请退款";
                            }
                            else if (iState == (int)ORDER_STATE.State_ProPreService)        //拒绝服务
                            {
                                s = "拒绝服务";
                            }
                            else if (iState == (int)ORDER_STATE.State_RejectRefund)    //申诉
                            {
                                s = "申诉";
                            }
                            else if (iState == (int)ORDER_STATE.State_ApplyRefResource)    //申诉中
                            {
                                s = "申诉中";
                            }
                        }
                    }
                    else if (t == "1")                                          //右侧
                    {
                        if (left)
                        {
                            if(iState == (int)ORDER_STATE.State_UnConfirm)         //确认订单
                            {
                                s = "确认订单";
                            }
                            else if (iState == (int)ORDER_STATE.State_ProServiceing|| iState == (int)ORDER_STATE.State_ProPreService || iState == (int)ORDER_STATE.State_Service_Hotline)
                            {
                                // Three service states share 立即服务; State_ProPreService also has
                                // captions with the flag clear, 同意服务 on the right and 拒绝服务 on the
                                // left.
                                s = "立即服务";
                            }
                            else if (iState == (int)ORDER_STATE.State_ApplyRefund) //同意退款
                            {
                                s = "同意退款";
                            }
                        }
                        else
                        {
                            if (iState == (int)ORDER_STATE.State_WaitPay)     //支付
                            {
                                s = "前往支付";
                            }
                            else if (iState == (int)ORDER_STATE.State_ProPreService)     //同意服务
                            {
                                s = "同意服务";
                            }
                            else if (iState == (int)ORDER_STATE.State_ProStartService ||
                                iState == (int)ORDER_STATE.State_ApplyRefund ||
                                iState == (int)ORDER_STATE.State_RejectRefund ||
                                iState == (int)ORDER_STATE.State_ApplyRefResource)  //完成订单
                            {
                                // Four states, from service start through a refund dispute, share
                                // 完成订单 on the right when the flag is clear.
                                s = "完成订单";
                            }
                        }
                    }
                }
            }
            catch { }
            // Unmatched states keep the empty string the method started with.
            return s;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
