/*
 * String constants for the PC panel extension type and the PC endpoint type.
 */
namespace Zenterix.WatchFrame.MiniProgram.Ext
{
    internal class ExtType
    {
        public const string PcExtType = "pc_panel";
        public const string PcEndpointType = "pc";
    }
}
