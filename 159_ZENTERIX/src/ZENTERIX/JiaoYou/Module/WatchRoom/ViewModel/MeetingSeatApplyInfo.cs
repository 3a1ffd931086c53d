/*
 * Holds one seat application: the seat index, the applying user and a public flag that starts
 * true. Its auto-properties raise no change notifications of their own.
 */
using ZENTERIX;
using BelvaTra.UILibrary.Helper;
using System;

namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    public class MeetingSeatApplyInfo : ViewModelBase
    {
        /// <summary>
        /// 第几个位
        /// </summary>
        public Int32 iIndex { get; set; }
        public ApplyUser applyInfo { get; set; }

        /// <summary>
        /// 是否普通麦序
        /// </summary>
        public bool bNormalMaixu = true;
    }
}
