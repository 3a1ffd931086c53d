/*
 * Groups a list of 64-bit prop ids with type, show-type, week-star-type and game values,
 * serialized under Jce tags 0 to 4. It is the value type stored in WeekStarPropsIdsTab's map.
 * Display prints the same fields by name.
 */
using Wup;
using Wup.Jce;
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class WeekStarPropsIds : JceStruct
    {
        public WeekStarPropsIds()
        {
        }

        /// <summary>
        /// The list has no initializer, so it starts null. It is written first at tag 0, ahead of
        /// the scalar fields.
        /// </summary>
        public List<long> vPropsId { get; set; }

        public int iType { get => _iType; set => _iType = value; }
        private int _iType = 0;

        public int iAppShowType { get => _iAppShowType; set => _iAppShowType = value; }
        private int _iAppShowType = 0;

        public int iWeekStarType { get => _iWeekStarType; set => _iWeekStarType = value; }
        private int _iWeekStarType = 0;

        public int iGameID { get => _iGameID; set => _iGameID = value; }
        private int _iGameID = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vPropsId, 0);
            _os.Write(this.iType, 1);
            _os.Write(this.iAppShowType, 2);
            _os.Write(this.iWeekStarType, 3);
            _os.Write(this.iGameID, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // As with the scalars, the current list is passed as the fallback, so a missing tag 0
            // leaves it unchanged.
            this.vPropsId = (List<long>)_is.Read<List<long>>(this.vPropsId, 0, false);
            this.iType = _is.Read(this.iType, 1, false);
            this.iAppShowType = _is.Read(this.iAppShowType, 2, false);
            this.iWeekStarType = _is.Read(this.iWeekStarType, 3, false);
            this.iGameID = _is.Read(this.iGameID, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp_os = new JceDisplayer(_os, _level);
            _disp_os.Display<long>(this.vPropsId, "vPropsId");
            _disp_os.Display(this.iType, "iType");
            _disp_os.Display(this.iAppShowType, "iAppShowType");
            _disp_os.Display(this.iWeekStarType, "iWeekStarType");
            _disp_os.Display(this.iGameID, "iGameID");
        }
    }
}
