/*
 * Message of five strings serialized at tags 0 to 4 in declaration order. It mirrors
 * AppletSendLocalMessage except for the extra sExtName at tag 2, which moves sEvent and sMessage
 * one tag higher here. Because of that shift, the two types are not interchangeable on the wire.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// applet发到hymaster的内部消息
    /// </summary>
    public class AppletRecvLocalMessage : JceStruct
    {
        /// <summary>
        /// Every string starts empty rather than null, so WriteTo has a value for each tag even on
        /// a fresh instance.
        /// </summary>
        public string sAppid { get; set; } = "";
        public string sExtUuid { get; set; } = "";
        public string sExtName { get; set; } = "";
        public string sEvent { get; set; } = "";
        public string sMessage { get; set; } = "";

        public AppletRecvLocalMessage()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAppid, 0, false);
            _os.Write(sExtUuid, 1, false);
            _os.Write(sExtName, 2, false);
            _os.Write(sEvent, 3, false);
            _os.Write(sMessage, 4, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sAppid = _is.Read(sAppid, 0, false);
            sExtUuid = _is.Read(sExtUuid, 1, false);
            sExtName = _is.Read(sExtName, 2, false);
            sEvent = _is.Read(sEvent, 3, false);
            sMessage = _is.Read(sMessage, 4, false);
        }
    }
}
