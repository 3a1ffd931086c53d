using MidExtQuery;

namespace SynoTec.MiniProgram.Ext
{
    /// <summary>
    /// A mini program and the extension point it runs at (ExtType, e.g. "pc_panel"), with that
    /// point's endpoint.
    /// </summary>
    public class ExtMainTypeInfo
    {
        public ExtMain ExtMain { get; set; }
        public ExtComEndpoint ExtEndpoint { get; set; }
        public string ExtType { get; set; } = "pc_panel";
    }
}
