namespace SynoTec.MiniProgram.Ext
{
    /// <summary>
    /// The size a mini program's endpoint asks for its window.
    /// </summary>
    public class ExtConfig
    {
        public double Width { get; set; }

        public double Height { get; set; }
    }
}
