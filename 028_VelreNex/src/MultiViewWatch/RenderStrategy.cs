namespace VelreNex.MultiViewWatch
{
    /// <summary>
    /// D3D11 is zero and so is the default value, even though D3D9 is marked as the default.
    /// </summary>
    public enum RenderStrategy
    {
        /// <summary>
        /// 使用 dxgi surface
        /// 需要 Win8.1 或 Win10.1
        /// </summary>
        D3D11,

        /// <summary>
        /// 默认
        /// </summary>
        D3D9,

        /// <summary>
        /// 如果使用了高 DPI 应用程序 (样式: dpiAware=true) ，IMFDX11Player API 会禁用 MF_VIDEO_RENDERER_EFFECT_4，即它不受 DPI 的影响，仍然使用位图 (GDI)。
        /// </summary>
        GDI
    }
}
