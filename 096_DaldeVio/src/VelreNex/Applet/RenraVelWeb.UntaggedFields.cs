namespace VelreNex.Applet
{
    public partial class OpenRenraVelWeb
    {
        // The later field the box plug-in (026) fills with the activity's H5 resource config; its tag
        // is not in the code, so it is not written to the stream.
        public string sH5ResourceJson { get; set; } = "";

        /// <summary>
        /// The game center's activity window id (093's GameVm); not on the wire, as the code gives
        /// it no tag.
        /// </summary>
        public string sGuid { get; set; } = "";
    }
}
