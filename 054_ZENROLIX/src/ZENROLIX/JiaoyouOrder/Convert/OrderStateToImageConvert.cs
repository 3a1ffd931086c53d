/*
 * Maps an order state to one of three progress icons for a step of the order timeline. The
 * constructor loads one bitmap per STATUE value into a dictionary. Convert reads the state from
 * the first bound value and the step from the parameter, asks ConvertStatus for that step's
 * STATUE, and returns the matching bitmap. ConvertStatus is public and static, and
 * OrderStateToLineCorolConvert uses it too, so changing its tables changes both the icons and the
 * line brushes. Bad input of any kind makes Convert return null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ZENROLIX.JiaoyouOrder.Convert
{
    public class OrderStateToImageConvert : IMultiValueConverter
    {
        private static readonly Lazy<OrderStateToImageConvert> lazy = new Lazy<OrderStateToImageConvert>(() => new OrderStateToImageConvert());

        public static OrderStateToImageConvert Instance => lazy.Value;

        /// <summary>
        /// Keyed by the int value of STATUE; filled once in the constructor and only read after
        /// that.
        /// </summary>
        Dictionary<int, BitmapImage> defaulbitmap;

        public OrderStateToImageConvert()
        {
            // If a load throws, the dictionary keeps only the entries added before it; a later
            // lookup of a missing key throws KeyNotFoundException, which Convert catches and turns
            // into null.
            try
            {
                //准备图标
                defaulbitmap = new Dictionary<int, BitmapImage>();
                // The three entries cover every value ConvertStatus can return: before, activing
                // and actived.
                defaulbitmap.Add((int)STATUE.before, ImageFunc.GetImageCacheFromApplication("pack://application:,,,/ZENROLIX;Component/JiaoyouOrder/Resources/order_before.png"));
                defaulbitmap.Add((int)STATUE.activing, ImageFunc.GetImageCacheFromApplication("pack://application:,,,/ZENROLIX;Component/JiaoyouOrder/Resources/order_current.png"));
                defaulbitmap.Add((int)STATUE.actived, ImageFunc.GetImageCacheFromApplication("pack://application:,,,/ZENROLIX;Component/JiaoyouOrder/Resources/order_after.png"));
            }
            catch { }
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Only a boxed int passes; other types, long included, fall through to the null at
                // the end, and an empty array throws IndexOutOfRangeException inside the try.
                if (values[0] is int)
                {
                    int i = (int)values[0];
                    // With no parameter the step is 0; a parameter whose text is not an integer
                    // makes int.Parse throw, which also ends in null.
                    int index = parameter == null ? 0 : int.Parse(parameter.ToString());
                    // For example, State_UnConfirm with the Ordering step gives activing, so the
                    // bitmap keyed by activing is returned.
                    int j = (int)ConvertStatus(i, index);
                    // The dictionary hands back the same BitmapImage object to every binding that
                    // asks for the same status.
                    return defaulbitmap == null ? null : defaulbitmap[j];
                }
            }
            catch { }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Returns one of three STATUE values for a state at a given step, and each step has its
        /// own table. A step that matches no STEP value, and any state not listed under a step,
        /// gives before.
        /// </summary>
        public static STATUE ConvertStatus(int state, int step)
        {
            // Because the result starts as before, the before case lists only restate the default:
            // removing a state from them changes nothing, while adding a state to another list
            // moves it.
            STATUE statue = STATUE.before;
            try
            {
                // In the Ordering step State_UnConfirm is the only state that gives activing, and
                // the fifteen states in the third group give actived.
                if (step == (int)STEP.Ordering)             //订单是否生效
                {
                    switch (state)
                    {
                        case (int)ORDER_STATE.State_ToCreate:
                        case (int)ORDER_STATE.State_WaitPay:
                        case (int)ORDER_STATE.State_Reject:
                        case (int)ORDER_STATE.State_OffPay:
                        case (int)ORDER_STATE.State_Refund:
                        case (int)ORDER_STATE.State_RejectApplyRefund:
                        case (int)ORDER_STATE.State_ProServiceEnd:
                        case (int)ORDER_STATE.State_Service_Finish:
                        case (int)ORDER_STATE.State_Back_Sending:
                        case (int)ORDER_STATE.State_Back_Cancel:
                        case (int)ORDER_STATE.State_Back_ApplyRefund:
                        case (int)ORDER_STATE.State_Back_OK:
                            {
                                statue = STATUE.before;
                                break;
                            }
                        case (int)ORDER_STATE.State_UnConfirm:
                            {
                                statue = STATUE.activing;
                                break;
                            }
                        case (int)ORDER_STATE.State_ProServiceing:
                        case (int)ORDER_STATE.State_Service_Hotline:
                        case (int)ORDER_STATE.State_ProPreService:
                        case (int)ORDER_STATE.State_ProStartService:
                        case (int)ORDER_STATE.State_ApplyRefund:
                        case (int)ORDER_STATE.State_RejectRefund:
                        case (int)ORDER_STATE.State_ApplyRefResource:
                        case (int)ORDER_STATE.State_HadRefResource:
                        case (int)ORDER_STATE.State_Service_Over:
                        case (int)ORDER_STATE.State_Back_Accept:
                        case (int)ORDER_STATE.State_Back_ApplyService:
                        case (int)ORDER_STATE.State_Back_NoComment:
                        case (int)ORDER_STATE.State_Back_NormalComment:
                        case (int)ORDER_STATE.State_Back_GoodComment:
                        case (int)ORDER_STATE.State_Back_BadComent:
                            {
                                statue = STATUE.actived;
                                break;
                            }
                    }
                }
                else if (step == (int)STEP.ProServiceing)              //服务是否开始
                {
                    // In the ProServiceing step State_UnConfirm drops to before, eleven states
                    // give activing, and four give actived: State_Service_Over plus the Normal,
                    // Good and Bad comment states. State_Back_NoComment stays activing here.
                    switch (state)
                    {
                        case (int)ORDER_STATE.State_ToCreate:
                        case (int)ORDER_STATE.State_WaitPay:
                        case (int)ORDER_STATE.State_UnConfirm:
                        case (int)ORDER_STATE.State_Reject:
                        case (int)ORDER_STATE.State_OffPay:
                        case (int)ORDER_STATE.State_Refund:
                        case (int)ORDER_STATE.State_RejectApplyRefund:
                        case (int)ORDER_STATE.State_ProServiceEnd:
                        case (int)ORDER_STATE.State_Service_Finish:
                        case (int)ORDER_STATE.State_Back_Sending:
                        case (int)ORDER_STATE.State_Back_Cancel:
                        case (int)ORDER_STATE.State_Back_ApplyRefund:
                        case (int)ORDER_STATE.State_Back_OK:
                            {
                                statue = STATUE.before;
                                break;
                            }
                        case (int)ORDER_STATE.State_ProServiceing:
                        case (int)ORDER_STATE.State_Service_Hotline:
                        case (int)ORDER_STATE.State_ProPreService:
                        case (int)ORDER_STATE.State_ProStartService:
                        case (int)ORDER_STATE.State_ApplyRefund:
                        case (int)ORDER_STATE.State_RejectRefund:
                        case (int)ORDER_STATE.State_ApplyRefResource:
                        case (int)ORDER_STATE.State_HadRefResource:
                        case (int)ORDER_STATE.State_Back_Accept:
                        case (int)ORDER_STATE.State_Back_ApplyService:
                        case (int)ORDER_STATE.State_Back_NoComment:
                            {
                                statue = STATUE.activing;
                                break;
                            }
                        case (int)ORDER_STATE.State_Back_BadComent:
                        case (int)ORDER_STATE.State_Service_Over:
                        case (int)ORDER_STATE.State_Back_NormalComment:
                        case (int)ORDER_STATE.State_Back_GoodComment:
                            {
                                statue = STATUE.actived;
                                break;
                            }
                    }
                }
                else if (step == (int)STEP.Complete)            //订单完成
                {
                    // The Complete step has no activing case: only State_Service_Over and the
                    // Normal, Good and Bad comment states give actived, and every other listed
                    // state, State_Back_NoComment included, gives before.
                    switch (state)
                    {
                        case (int)ORDER_STATE.State_ToCreate:
                        case (int)ORDER_STATE.State_WaitPay:
                        case (int)ORDER_STATE.State_UnConfirm:
                        case (int)ORDER_STATE.State_ProPreService:  //同意服务状态
                        case (int)ORDER_STATE.State_ProServiceing:  //开始服务状态
                        case (int)ORDER_STATE.State_ProStartService:
                        case (int)ORDER_STATE.State_Service_Hotline:
                        case (int)ORDER_STATE.State_Reject:
                        case (int)ORDER_STATE.State_OffPay:
                        case (int)ORDER_STATE.State_Refund:
                        case (int)ORDER_STATE.State_RejectApplyRefund:
                        case (int)ORDER_STATE.State_ProServiceEnd:
                        case (int)ORDER_STATE.State_Service_Finish:
                        case (int)ORDER_STATE.State_ApplyRefund:
                        case (int)ORDER_STATE.State_RejectRefund:
                        case (int)ORDER_STATE.State_ApplyRefResource:
                        case (int)ORDER_STATE.State_HadRefResource:
                        case (int)ORDER_STATE.State_Back_Accept:
                        case (int)ORDER_STATE.State_Back_ApplyService:
                        case (int)ORDER_STATE.State_Back_Sending:
                        case (int)ORDER_STATE.State_Back_Cancel:
                        case (int)ORDER_STATE.State_Back_ApplyRefund:
                        case (int)ORDER_STATE.State_Back_OK:
                        case (int)ORDER_STATE.State_Back_NoComment:
                            {
                                statue = STATUE.before;
                                break;
                            }
                        // These four states give actived in all three steps: Ordering,
                        // ProServiceing and Complete.
                        case (int)ORDER_STATE.State_Service_Over:
                        case (int)ORDER_STATE.State_Back_NormalComment:
                        case (int)ORDER_STATE.State_Back_GoodComment:
                        case (int)ORDER_STATE.State_Back_BadComent:
                            {
                                statue = STATUE.actived;
                                break;
                            }
                    }
                }
            }
            catch { }
            // For example, State_ProStartService gives actived for Ordering, activing for
            // ProServiceing and before for Complete.
            return statue;
        }
    }
}
