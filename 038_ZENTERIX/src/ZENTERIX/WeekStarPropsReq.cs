/*
 * Request carrying a nested UserId with iWeekDelta, iWeekStarType and iGameID under Jce tags 0 to
 * 3. It shares tUserId at tag 0 with WeekStarPropsIdsReq but places iWeekDelta at tag 1. As a
 * result, iWeekStarType and iGameID sit at tags 2 and 3 here instead of 1 and 2, so the two
 * layouts are not interchangeable.
 */
using Wup;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class WeekStarPropsReq : JceStruct
    {
        public WeekStarPropsReq()
        {
        }
        /// <summary>
        /// Null on a new instance; WriteTo passes it unchanged at tag 0.
        /// </summary>
        public UserId tUserId { get; set; }
        public int iWeekDelta { get => _iWeekDelta; set => _iWeekDelta = value; }
        private int _iWeekDelta = 0;

        public int iWeekStarType { get => _iWeekStarType; set => _iWeekStarType = value; }
        private int _iWeekStarType = 0;

        public int iGameID { get => _iGameID; set => _iGameID = value; }
        private int _iGameID = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this.iWeekDelta, 1);
            _os.Write(this.iWeekStarType, 2);
            _os.Write(this.iGameID, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read falls back to the field's current value, so tags missing from the stream
            // leave those fields untouched.
            this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
            this.iWeekDelta = _is.Read(this.iWeekDelta, 1, false);
            this.iWeekStarType = _is.Read(this.iWeekStarType, 2, false);
            this.iGameID = _is.Read(this.iGameID, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp_os = new JceDisplayer(_os, _level);
            _disp_os.Display<ZENTERIX.UserId>(this.tUserId, "tUserId");
            _disp_os.Display(this.iWeekDelta, "iWeekDelta");
            _disp_os.Display(this.iWeekStarType, "iWeekStarType");
            _disp_os.Display(this.iGameID, "iGameID");
        }
    }
}
