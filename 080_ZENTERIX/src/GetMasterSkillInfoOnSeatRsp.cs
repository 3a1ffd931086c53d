/*
 * Holds a response made of a message string and two maps, and moves them through Jce under tags 0,
 * 1 and 2. One map goes from int keys to MasterSkillInfoOnSeat records, the other from string to
 * string. WriteTo, ReadFrom and Display handle the three members in that same tag order.
 */
using System.Text;
using Wup.Jce;
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// Rsp implementation class of GetMasterSkillInfoOnSeatRsp.
    /// </summary>
    public sealed class GetMasterSkillInfoOnSeatRsp : JceStruct
    {
        public GetMasterSkillInfoOnSeatRsp()
        {
        }
        /// <summary>
        /// Starts as an empty string, so a new instance can write and display sMessage without
        /// assigning it first. The two map properties have no such default and stay null until set.
        /// </summary>
        private string _sMessage = "";
        /// <summary>
        /// Gets or sets member sMessage.
        /// </summary>
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }
        /// <summary>
        /// Gets or sets member mpPos2Info.
        /// </summary>
        public Dictionary<int, ZENTERIX.MasterSkillInfoOnSeat> mpPos2Info
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets member mpExtInfo.
        /// </summary>
        public Dictionary<string, string> mpExtInfo
        {
            get;
            set;
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            // Both maps are cast to the non-generic IDictionary so the compiler binds the map
            // overload of Write.
            _os.Write((System.Collections.IDictionary)this.mpPos2Info, 1);
            _os.Write((System.Collections.IDictionary)this.mpExtInfo, 2);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            // The generic Read is given the concrete Dictionary type and the member's current
            // value. Its result is cast back to that Dictionary type before assignment.
            this.mpPos2Info = (Dictionary<int, ZENTERIX.MasterSkillInfoOnSeat>)_is.Read<Dictionary<int, ZENTERIX.MasterSkillInfoOnSeat>>(this.mpPos2Info, 1, false);
            this.mpExtInfo = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.mpExtInfo, 2, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(sMessage, "sMessage");
            _jd.Display<int, ZENTERIX.MasterSkillInfoOnSeat>(mpPos2Info, "mpPos2Info");
            _jd.Display<string, string>(mpExtInfo, "mpExtInfo");
        }
    }
    // GetMasterSkillInfoOnSeatRsp
}
