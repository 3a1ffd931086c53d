/*
 * Bundles a callback taking a bool and an object with a separate argument object supplied by the
 * caller.
 */
using System;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    public class CallBackClass
    {
        /// <summary>
        /// 回复回调,动态参数来源：发送表情的函数的返回参数
        /// </summary>
        public Action<bool, Object> callBackAction;
        /// <summary>
        /// 回调函数参数，这个参数就是外部传进来的参数数组
        /// </summary>
        public Object callBackParam;
    
    }


}
