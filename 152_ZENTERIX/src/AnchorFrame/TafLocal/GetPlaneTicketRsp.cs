/*
 * Holds one ticket string, empty by default, that WriteTo and ReadFrom move under tag 0.
 */
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    class GetPlaneTicketRsp: JceStruct
    {
        public string sPlaneTicket { get; set; } = "";


        public override void ReadFrom(JceInputStream _is)
        {
            this.sPlaneTicket = (string)_is.Read(this.sPlaneTicket, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sPlaneTicket, 0);
        }
    }
}
