/*
 * Jce struct with five fields at tags 0 to 4: a long lPid, two bools, a byte list and the integer
 * iClientWndState. ReadFrom passes false as the require flag for every tag, so absent tags keep
 * current values, and vData starts null.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace SelmeNia.CrossMsg 
{
    public class CrossWatch : JceStruct
    {
        public long lPid { get; set; }
        public bool bEnter { get; set; }
        public List<byte> vData { get; set; }
        public bool bEixtRoom { get; set; }
        public int iClientWndState { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            this.bEnter = _is.Read(this.bEnter, 1, false);
            // The byte list is read through the generic List<byte> overload and then cast back.
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 2, false);
            this.bEixtRoom = _is.Read(this.bEixtRoom, 3, false);
            this.iClientWndState = _is.Read(this.iClientWndState, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.bEnter, 1);
            _os.Write(this.vData, 2);
            _os.Write(this.bEixtRoom, 3);
            _os.Write(this.iClientWndState, 4);
        }
    }
}
