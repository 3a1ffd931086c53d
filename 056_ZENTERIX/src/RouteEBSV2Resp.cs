/*
 * Carries the shared response header on tag 0 and an EbsResponse on tag 1 in the Wup.Jce format,
 * with the same write, read and display steps as the non-V2 response.
 */
using System.Text;

namespace ZENTERIX
{
    public sealed class RouteEBSV2Resp : Wup.Jce.JceStruct
    {
        public ExtComm.ExtCommonResponse response { get; set; }

        public EbsResponse ebsResponse { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(ebsResponse, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Both reads are optional, so a stream missing either tag keeps that property as it
            // was. On a new object that value is null.
            response = (ExtComm.ExtCommonResponse)_is.Read(response, 0, false);
            ebsResponse = (EbsResponse)_is.Read(ebsResponse, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(response, "response");
            _ds.Display(ebsResponse, "ebsResponse");
        }

    }

}
