/*
 * Works out the STATUE of timeline step 1, 2 or 3 from the current order state and a
 * comma-separated history string. The entry before the last one in the history gives the previous
 * state. That state decides how a refund request is placed and which state stands in for a dispute
 * state. Dispute states are resolved by calling the method again, with the previous state as
 * current and the history shortened by one entry.
 */
using System;

namespace ZENROLIX.JiaoyouOrder.Convert
{
    /// <summary>
    /// 状态触发步骤变更
    /// </summary>
    public class StateToStepActive
    {
        private static readonly Lazy<StateToStepActive> lazy = new Lazy<StateToStepActive>(() => new StateToStepActive());

        public static StateToStepActive Instance => lazy.Value;

        /// <summary>
        /// 获取状态对应的步骤
        /// </summary>
        /// <param name="iCurState">当前状态</param>
        /// <param name="sPreState">之前状态</param>
        /// <param name="iStep">要获取的步骤</param>
        /// <returns></returns>
        public static STATUE StateToStepActiveConvert(int iCurState, string sPreState, int iStep)
        {
            STATUE statue = STATUE.before;
            string pattern = ",";
            // The recursive call below builds its history with a leading comma, and this trim
            // removes it.
            sPreState = sPreState.TrimStart(pattern.ToCharArray());                                     //移除前置的逗号
            string[] strs = sPreState.Split(',');
            // Fewer than two entries means there is no previous state, so every current state
            // gives before, State_UnConfirm included.
            if (strs.Length <= 1)
            {
                return STATUE.before;
            }
            // Example: ",10:100,20:200" trims to two entries, and the first one, "10:100", gives
            // iPreState 10; only the part before the colon is used.
            string[] strsPre = strs[strs.Length - 2].Split(':');
            if (strsPre.Length != 2)
            {
                return STATUE.before;
            }
            // A non-numeric part makes int.Parse throw FormatException, which is not caught here;
            // a null history throws at TrimStart.
            int iPreState = int.Parse(strsPre[0]);
            switch (iCurState)
            {
                // Every state in these first three groups gives before for every step, the same as
                // any unlisted state.
                case (int)ORDER_STATE.State_ToCreate:
                    {
                        statue = STATUE.before;
                        break;
                    }
                case (int)ORDER_STATE.State_WaitPay:
                case (int)ORDER_STATE.State_OffPay:
                    {
                        statue = STATUE.before;
                        break;
                    }
                case (int)ORDER_STATE.State_Reject:
                case (int)ORDER_STATE.State_Refund:                    //已退款
                case (int)ORDER_STATE.State_RejectApplyRefund:
                case (int)ORDER_STATE.State_Service_Over:
                case (int)ORDER_STATE.State_Service_Finish:
                case (int)ORDER_STATE.State_Back_Cancel:                   //超时，订单取消
                case (int)ORDER_STATE.State_Back_ApplyRefund:
                case (int)ORDER_STATE.State_Back_OK:
                case (int)ORDER_STATE.State_Back_NormalComment:
                case (int)ORDER_STATE.State_Back_GoodComment:
                    {
                        statue = STATUE.before;
                        break;
                    }
                case (int)ORDER_STATE.State_UnConfirm:
                    {
                        if (iStep == 1)
                        {
                            statue = STATUE.activing;
                        }
                        break;
                    }
                case (int)ORDER_STATE.State_ProPreService:
                case (int)ORDER_STATE.State_Service_Hotline:
                case (int)ORDER_STATE.State_ProServiceing:
                    {
                        if (iStep == 1)
                        {
                            statue = STATUE.actived;
                        }
                        else if (iStep == 2)
                        {
                            statue = STATUE.activing;
                        }
                        break;
                    }
                case (int)ORDER_STATE.State_ProStartService:
                    {
                        // Steps 1 and 2 are actived and step 3 is activing; any other step number
                        // stays before.
                        if (iStep == 1 || iStep == 2)
                        {
                            statue = STATUE.actived;
                        }
                        else if (iStep == 3)
                        {
                            statue = STATUE.activing;
                        }
                        break;
                    }
                case (int)ORDER_STATE.State_ApplyRefund:
                    {
                        // A refund requested from one of the three service states is shown like
                        // those states, with step 2 activing; from any other previous state it is
                        // shown like State_ProStartService, with step 3 activing.
                        if (iPreState == (int)ORDER_STATE.State_ProPreService || iPreState == (int)ORDER_STATE.State_ProServiceing || iPreState == (int)ORDER_STATE.State_Service_Hotline)    //如果申诉前，是服务，直接返回最初
                        {
                            if (iStep == 1)
                            {
                                statue = STATUE.actived;
                            }
                            else if (iStep == 2)
                            {
                                statue = STATUE.activing;
                            }
                        }
                        else
                        {
                            if (iStep == 1 || iStep == 2)
                            {
                                statue = STATUE.actived;
                            }
                            else if (iStep == 3)
                            {
                                statue = STATUE.activing;
                            }
                        }
                        break;
                    }
                case (int)ORDER_STATE.State_RejectRefund:
                case (int)ORDER_STATE.State_ApplyRefResource:
                case (int)ORDER_STATE.State_HadRefResource:
                    {
                        string fixState = "";
                        // Rebuilds the history without its last entry: the entries "4:0", "9:0",
                        // "12:0" give ",4:0,9:0".
                        for(int i = 0; i< strs.Length-1; i++)
                        {
                            fixState += ",";
                            fixState += strs[i];
                        }
                        // In that example the call gets 9 as its current state, and 4 becomes its
                        // previous state. Each call drops one entry, and fewer than two entries
                        // returns before, so the recursion always ends.
                        statue = StateToStepActiveConvert(iPreState, fixState, iStep);
                        break;
                    }
            }
            return statue;
        }
    }
}
