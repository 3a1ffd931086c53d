namespace EvneVik.WebView.Js
{
    /// <summary>
    /// 属性类型
    /// </summary>
    public enum JsObjectPropertyType
    {
        /// <summary>
        /// 类型未定义
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// 字段
        /// </summary>
        Field = 1,

        /// <summary>
        /// 属性
        /// </summary>
        Property = 2,

        /// <summary>
        /// 方法
        /// </summary>
        Function = 3
    }
}
