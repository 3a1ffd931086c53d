namespace Zenterix.UiComponent.H5SDK.Parameters
{
    /// <summary>
    /// 所有调用都继承此类。
    /// 仅提供HTML设置相关参数。
    /// </summary>
    public class InvokeParameter
    {
        /// <summary>
        /// 如果需要支持老HTML模式, 请设为true
        /// </summary>
        public bool usePostMessageByDefault { get; set; }

        /// <summary>
        /// 手机设为true
        /// </summary>
        public bool useProcolByDefault { get; set; }

        public bool useContextByDefault { get; set; } // 兼容Android
    }

    /// <summary>
    /// Bound from the JSON passed to call for the log method; msg is the text written to the log.
    /// </summary>
    class LogParameters : InvokeParameter
    {
        public string msg { get; set; }
    }
}
