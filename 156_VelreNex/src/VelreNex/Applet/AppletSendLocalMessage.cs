/*
 * Four-string message at tags 0 to 3. Unlike AppletRecvLocalMessage it has no name field, so
 * sEvent sits at tag 2 and sMessage at tag 3 rather than 3 and 4.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// hymaster发到applet的内部消息
    /// </summary>
    public class AppletSendLocalMessage : JceStruct
    {
        /// <summary>
        /// Fields default to empty strings, so a freshly built instance serializes without null
        /// strings.
        /// </summary>
        public string sAppid { get; set; } = "";
        public string sExtUuid { get; set; } = "";
        public string sEvent { get; set; } = "";
        public string sMessage { get; set; } = "";

        public 	AppletSendLocalMessage()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAppid, 0, false);
            _os.Write(sExtUuid, 1, false);
            _os.Write(sEvent, 2, false);
            _os.Write(sMessage, 3, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sAppid = _is.Read(sAppid, 0, false);
            sExtUuid = _is.Read(sExtUuid, 1, false);
            sEvent = _is.Read(sEvent, 2, false);
            sMessage = _is.Read(sMessage, 3, false);
        }
    }
}
