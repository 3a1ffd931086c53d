/*
 * Packs an OrderInvitationInfo, two ints (iExpire and iBeginTime) and a string sAction into one
 * Jce struct under tags 0 to 3. WriteTo, ReadFrom and Display handle the four members in that
 * order. The class computes nothing from iExpire and iBeginTime; both are stored as given.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Struct implementation class of MsgAccompanyOrderInvitation.
    /// </summary>
    public sealed class MsgAccompanyOrderInvitation : JceStruct
    {
        public MsgAccompanyOrderInvitation()
        {
        }
        /// <summary>
        /// Gets or sets member tInvitation.
        /// </summary>
        public ZENTERIX.OrderInvitationInfo tInvitation
        {
            // tInvitation has no initializer and is null until it is set or read. sAction, by
            // contrast, starts as an empty string.
            get;
            set;
        }

        /// <summary>
        /// iExpire and iBeginTime are ints whose unit is neither stated nor checked here. A new
        /// instance holds 0 in each.
        /// </summary>
        private int _iExpire;
        /// <summary>
        /// Gets or sets member iExpire.
        /// </summary>
        public int iExpire
        {
            get
            {
                return _iExpire;
            }
            set
            {
                _iExpire = value;
            }
        }

        private int _iBeginTime;
        /// <summary>
        /// Gets or sets member iBeginTime.
        /// </summary>
        public int iBeginTime
        {
            get
            {
                return _iBeginTime;
            }
            set
            {
                _iBeginTime = value;
            }
        }

        private string _sAction = "";
        /// <summary>
        /// Gets or sets member sAction.
        /// </summary>
        public string sAction
        {
            get
            {
                return _sAction;
            }
            set
            {
                _sAction = value;
            }
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            // The JceStruct cast binds the JceStruct overload of Write for tInvitation.
            _os.Write((JceStruct)this.tInvitation, 0);
            _os.Write(this.iExpire, 1);
            _os.Write(this.iBeginTime, 2);
            _os.Write(this.sAction, 3, true);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            // Read gets tInvitation's current value and tag 0. Its result is cast back to
            // OrderInvitationInfo before assignment.
            this.tInvitation = (ZENTERIX.OrderInvitationInfo)_is.Read<ZENTERIX.OrderInvitationInfo>(this.tInvitation, 0, false);
            this.iExpire = _is.Read(this.iExpire, 1, false);
            this.iBeginTime = _is.Read(this.iBeginTime, 2, false);
            this.sAction = _is.Read(this.sAction, 3, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<ZENTERIX.OrderInvitationInfo>(tInvitation, "tInvitation");
            _jd.Display(iExpire, "iExpire");
            _jd.Display(iBeginTime, "iBeginTime");
            _jd.Display(sAction, "sAction");
        }
    }
    // MsgAccompanyOrderInvitation
}
