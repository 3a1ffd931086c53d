namespace Zenterix.MiniProgram.Ext
{
    /// <summary>
    /// The extension config (extConfig) of the endpoint a program runs on.
    /// </summary>
    class ExtEndPointConfig
    {
        public string CurrentExtConfig { get; set; }

        /// <summary>
        /// An unknown program or endpoint gives an empty config.
        /// </summary>
        public static ExtEndPointConfig MakeConfigFrom(ExtMainTypeInfo extMainType)
        {
            return new ExtEndPointConfig { CurrentExtConfig = extMainType?.ExtEndpoint?.extConfig ?? "" };
        }
    }
}
