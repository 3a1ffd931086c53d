/*
 * Wraps a map from an int key to WeekStarPropsIds as a single Jce field at tag 0. The map has no
 * initializer and is null until assigned or decoded.
 */
using Wup;
using Wup.Jce;
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class WeekStarPropsIdsTab : JceStruct
    {
        public WeekStarPropsIdsTab()
        {
        }

        public Dictionary<int, ZENTERIX.WeekStarPropsIds> mapType2Props { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.mapType2Props, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.mapType2Props = (Dictionary<int, WeekStarPropsIds>)_is.Read<Dictionary<int, WeekStarPropsIds>>(this.mapType2Props, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp_os = new JceDisplayer(_os, _level);
            _disp_os.Display<int, ZENTERIX.WeekStarPropsIds>(this.mapType2Props, "mapType2Props");
        }
    }
}
