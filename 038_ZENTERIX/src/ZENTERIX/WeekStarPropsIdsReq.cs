/*
 * Request carrying a nested UserId with iWeekStarType and iGameID, serialized under Jce tags 0 to
 * 2.
 */
using Wup;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class WeekStarPropsIdsReq : JceStruct
    {
        public WeekStarPropsIdsReq()
        {
        }

        /// <summary>
        /// A nested struct with no initializer, so it is null until assigned or decoded.
        /// </summary>
        public UserId tUserId { get; set; }

        public int iWeekStarType { get => _iWeekStarType; set => _iWeekStarType = value; }
        private int _iWeekStarType = 0;

        public int iGameID { get => _iGameID; set => _iGameID = value; }
        private int _iGameID = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this.iWeekStarType, 1);
            _os.Write(this.iGameID, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Read through the generic overload with the current value as fallback, so an absent
            // tag 0 leaves the field unchanged.
            this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
            this.iWeekStarType = _is.Read(this.iWeekStarType, 1, false);
            this.iGameID = _is.Read(this.iGameID, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp_os = new JceDisplayer(_os, _level);
            _disp_os.Display<ZENTERIX.UserId>(this.tUserId, "tUserId");
            _disp_os.Display(this.iWeekStarType, "iWeekStarType");
            _disp_os.Display(this.iGameID, "iGameID");
        }
    }
}
