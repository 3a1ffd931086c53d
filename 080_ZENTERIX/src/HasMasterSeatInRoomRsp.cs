/*
 * Carries one int, iHasMasterSeat, as a Jce response under tag 0. WriteTo writes it, ReadFrom
 * restores it and Display prints it.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Rsp implementation class of HasMasterSeatInRoomRsp.
    /// </summary>
    public sealed class HasMasterSeatInRoomRsp : JceStruct
    {
        public HasMasterSeatInRoomRsp()
        {
        }

        /// <summary>
        /// An int rather than a bool. This class places no limit on its value, so any int that is
        /// read is kept, and a new instance holds 0.
        /// </summary>
        private int _iHasMasterSeat;
        /// <summary>
        /// Gets or sets member iHasMasterSeat.
        /// </summary>
        public int iHasMasterSeat
        {
            get
            {
                return _iHasMasterSeat;
            }
            set
            {
                _iHasMasterSeat = value;
            }
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iHasMasterSeat, 0);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            // ReadFrom passes the current value with tag 0 and stores what Read returns.
            this.iHasMasterSeat = _is.Read(this.iHasMasterSeat, 0, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(iHasMasterSeat, "iHasMasterSeat");
        }
    }
    // HasMasterSeatInRoomRsp
}
