/*
 * Carries one list of AccompanyMasterProfile records as a Jce response under tag 0. WriteTo writes
 * it, ReadFrom restores it and Display prints it.
 */
using System.Text;
using Wup.Jce;
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// Rsp implementation class of MasterProfileInRoomRsp.
    /// </summary>
    public sealed class MasterProfileInRoomRsp : JceStruct
    {
        public MasterProfileInRoomRsp()
        {
        }
        /// <summary>
        /// Gets or sets member vMaster.
        /// </summary>
        public List<ZENTERIX.AccompanyMasterProfile> vMaster
        {
            get;
            set;
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            // Casting the list to object binds the general object overload of Write. vMaster is
            // null until it is assigned or read.
            _os.Write((object)this.vMaster, 0);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            // The generic Read is given the concrete List type and the current list. Its result is
            // cast back to that type.
            this.vMaster = (List<ZENTERIX.AccompanyMasterProfile>)_is.Read<List<ZENTERIX.AccompanyMasterProfile>>(this.vMaster, 0, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<ZENTERIX.AccompanyMasterProfile>(vMaster, "vMaster");
        }
    }
    // MasterProfileInRoomRsp
}
