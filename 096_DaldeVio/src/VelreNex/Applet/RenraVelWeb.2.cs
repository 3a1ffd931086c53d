namespace VelreNex.Applet
{
    public partial class OpenRenraVelWeb
    {
        /// <summary>
        /// The game center's activity window id (093's GameVm); not on the wire, as the code gives
        /// it no tag.
        /// </summary>
        public string sGuid { get; set; } = "";
    }
}
