namespace VelreNex.MultiViewWatch
{
    /// <summary>
    /// The values are implicit: D3D11 = 0, D3D9 = 1, GDI = 2. Inserting or reordering members
    /// shifts these numbers.
    /// </summary>
    public enum RenderStrategy
    {
        /// <summary>
        /// DirectX 11
        /// </summary>
        D3D11,
        /// <summary>
        /// DirectX 9
        /// </summary>
        D3D9,
        /// <summary>
        /// Graphics Device Interface
        /// </summary>
        GDI,
    };
}
