/*
 * Carries the room-level state of a virtual PK and converts it to and from the Jce tagged format.
 * The scalars cover ids, status, start and end times, remaining seconds, a rebirth gift id and
 * count, and the winning team id; a list of guide tip strings sits between them. WriteTo emits
 * tags 0 to 9 in declaration order and ReadFrom reads the same tags back. Display lists the same
 * fields for text output, so all three methods must stay in step when a field is added.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MFVirtualPKRoomInfo : JceStruct
    {
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        public long lSessionId
        {
            get { return _lSessionId; }
            set { _lSessionId = value; }
        }
        public int iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }
        public long lStartTime
        {
            get { return _lStartTime; }
            set { _lStartTime = value; }
        }
        public long lEndTime
        {
            get { return _lEndTime; }
            set { _lEndTime = value; }
        }
        public long lRemainingSecond
        {
            get { return _lRemainingSecond; }
            set { _lRemainingSecond = value; }
        }
        /// <summary>
        /// Unlike the scalars, this list has no backing field or initializer, so it stays null
        /// until it is set or read from tag 6.
        /// </summary>
        public List<string> vGuideTips { get; set; }
        public int iRebirthGiftId
        {
            get { return _iRebirthGiftId; }
            set { _iRebirthGiftId = value; }
        }
        public int iRebirthGiftCount
        {
            get { return _iRebirthGiftCount; }
            set { _iRebirthGiftCount = value; }
        }
        public int iWinTeamId
        {
            get { return _iWinTeamId; }
            set { _iWinTeamId = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // Tag numbers, not positions, identify fields on the wire, so changing a tag breaks
            // agreement with any peer that encodes this struct.
            _os.Write(lPid, 0);
            _os.Write(lSessionId, 1);
            _os.Write(iStatus, 2);
            _os.Write(lStartTime, 3);
            _os.Write(lEndTime, 4);
            _os.Write(lRemainingSecond, 5);
            // Casting to object routes the list through the writer's general overload, which picks
            // the encoding from the runtime type.
            _os.Write((object)vGuideTips, 6);
            _os.Write(iRebirthGiftId, 7);
            _os.Write(iRebirthGiftCount, 8);
            _os.Write(iWinTeamId, 9);

        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read is passed the current value with the required flag false. A tag missing
            // from the input therefore leaves that property at its default, such as 0 for lPid.
            lPid = _is.Read(lPid, 0, false);
            lSessionId = _is.Read(lSessionId, 1, false);
            iStatus = _is.Read(iStatus, 2, false);
            lStartTime = _is.Read(lStartTime, 3, false);
            lEndTime = _is.Read(lEndTime, 4, false);
            lRemainingSecond = _is.Read(lRemainingSecond, 5, false);
            // The cast is needed because the general Read returns object; the list passed in
            // supplies the element type the reader expects.
            vGuideTips = (List<string>)_is.Read(vGuideTips, 6, false);
            iRebirthGiftId = _is.Read(iRebirthGiftId, 7, false);
            iRebirthGiftCount = _is.Read(iRebirthGiftCount, 8, false);
            iWinTeamId = _is.Read(iWinTeamId, 9, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(lSessionId, "lSessionId");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(lStartTime, "lStartTime");
            _ds.Display(lEndTime, "lEndTime");
            _ds.Display(lRemainingSecond, "lRemainingSecond");
            _ds.Display(vGuideTips, "vGuideTips");
            _ds.Display(iRebirthGiftId, "iRebirthGiftId");
            _ds.Display(iRebirthGiftCount, "iRebirthGiftCount");
            _ds.Display(iWinTeamId, "iWinTeamId");
        }

        /// <summary>
        /// Every scalar starts at 0, so a freshly built or partly read room reports zero ids, times
        /// and counts.
        /// </summary>
        private long _lPid = 0;
        private long _lSessionId = 0;
        private int _iStatus = 0;
        private long _lStartTime = 0;
        private long _lEndTime = 0;
        private long _lRemainingSecond = 0;
        private int _iRebirthGiftId = 0;
        private int _iRebirthGiftCount = 0;
        private int _iWinTeamId = 0;
    }
}
