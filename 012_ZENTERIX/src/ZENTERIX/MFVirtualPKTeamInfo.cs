/*
 * Holds one team's side of a virtual PK: team id, total, max and current damage, the seat list,
 * action, attack combo, status, remaining seconds and end time. WriteTo encodes tags 0 to 9 in
 * declaration order, ReadFrom decodes the same tags, and Display renders them. Each seat in vSeat
 * is an MFVirtualPKSeatInfo, so writing or reading a team also writes or reads every seat through
 * that type's own methods.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MFVirtualPKTeamInfo : JceStruct
    {
        public int iTeamId
        {
            get { return _iTeamId; }
            set { _iTeamId = value; }
        }
        public long lTotalDemage
        {
            get { return _lTotalDemage; }
            set { _lTotalDemage = value; }
        }
        public long lMaxDemage
        {
            get { return _lMaxDemage; }
            set { _lMaxDemage = value; }
        }
        public long lCurDemage
        {
            get { return _lCurDemage; }
            set { _lCurDemage = value; }
        }
        /// <summary>
        /// The seat list has no initializer and stays null until assigned or read from tag 4.
        /// </summary>
        public List<MFVirtualPKSeatInfo> vSeat { get; set; }
        public int iAction
        {
            get { return _iAction; }
            set { _iAction = value; }
        }
        public int iAttackCombo
        {
            get { return _iAttackCombo; }
            set { _iAttackCombo = value; }
        }
        public int iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }
        /// <summary>
        /// Declared int here, unlike the long field of the same name on the room struct, so it is
        /// written and read through the int overloads.
        /// </summary>
        public int lRemainingSecond
        {
            get { return _lRemainingSecond; }
            set { _lRemainingSecond = value; }
        }
        public long lEndTime
        {
            get { return _lEndTime; }
            set { _lEndTime = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTeamId, 0);
            _os.Write(lTotalDemage, 1);
            _os.Write(lMaxDemage, 2);
            _os.Write(lCurDemage, 3);
            // The object cast sends the list to the writer's general overload, which encodes each
            // MFVirtualPKSeatInfo element as a nested struct.
            _os.Write((object)vSeat, 4);
            _os.Write(iAction, 5);
            _os.Write(iAttackCombo, 6);
            _os.Write(iStatus, 7);
            _os.Write(lRemainingSecond, 8);
            _os.Write(lEndTime, 9);

        }
        public override void ReadFrom(JceInputStream _is)
        {
            iTeamId = _is.Read(iTeamId, 0, false);
            lTotalDemage = _is.Read(lTotalDemage, 1, false);
            lMaxDemage = _is.Read(lMaxDemage, 2, false);
            lCurDemage = _is.Read(lCurDemage, 3, false);
            // The existing list is handed to Read and the object result is cast back. With the
            // required flag false, a missing tag 4 leaves vSeat as it was.
            vSeat = (List<MFVirtualPKSeatInfo>)_is.Read(vSeat, 4, false);
            iAction = _is.Read(iAction, 5, false);
            iAttackCombo = _is.Read(iAttackCombo, 6, false);
            iStatus = _is.Read(iStatus, 7, false);
            lRemainingSecond = _is.Read(lRemainingSecond, 8, false);
            lEndTime = _is.Read(lEndTime, 9, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iTeamId, "iTeamId");
            _ds.Display(lTotalDemage, "lTotalDemage");
            _ds.Display(lMaxDemage, "lMaxDemage");
            _ds.Display(lCurDemage, "lCurDemage");
            _ds.Display(vSeat, "vSeat");
            _ds.Display(iAction, "iAction");
            _ds.Display(iAttackCombo, "iAttackCombo");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(lRemainingSecond, "lRemainingSecond");
            _ds.Display(lEndTime, "lEndTime");
        }

        /// <summary>
        /// All scalar backing fields default to 0, so an unread team reports team id 0 and zero
        /// damage.
        /// </summary>
        private int _iTeamId = 0;
        private long _lTotalDemage = 0;
        private long _lMaxDemage = 0;
        private long _lCurDemage = 0;
        private int _iAction = 0;
        private int _iAttackCombo = 0;
        private int _iStatus = 0;
        private int _lRemainingSecond = 0;
        private long _lEndTime = 0;
    }
}
