/*
 * Describes one week-star period: a start and end timestamp, a list of StarProps, a title, a link
 * and two int values. It is serialized under Jce tags 0 to 6 in field order, with Display listing
 * the same fields by name. Unlike the scalar fields, the list has no initializer.
 */
using Wup;
using Wup.Jce;
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class WeekStarProps : JceStruct
    {
        public WeekStarProps()
        {
        }

        public long lBegTimestamp { get => _lBegTimestamp; set => _lBegTimestamp = value; }
        private long _lBegTimestamp = 0;

        public long lEndTimestamp { get => _lEndTimestamp; set => _lEndTimestamp = value; }
        private long _lEndTimestamp = 0;

        /// <summary>
        /// No initializer, so the list is null on a new instance and stays null after ReadFrom when
        /// tag 2 is absent from the stream.
        /// </summary>
        public List<ZENTERIX.StarProps> vStartProps { get; set; }

        public int iWeekDelta { get => _iWeekDelta; set => _iWeekDelta = value; }
        private int _iWeekDelta = 0;

        public string sTitle { get => _sTitle; set => _sTitle = value; }
        private string _sTitle = "";

        public string sUrl { get => _sUrl; set => _sUrl = value; }
        private string _sUrl = "";

        public int iWeekStarType { get => _iWeekStarType; set => _iWeekStarType = value; }
        private int _iWeekStarType = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lBegTimestamp, 0);
            _os.Write(this.lEndTimestamp, 1);
            // The whole list goes out as one tagged field, and the Jce stream serializes each
            // StarProps element inside it.
            _os.Write(this.vStartProps, 2);
            _os.Write(this.iWeekDelta, 3);
            _os.Write(this.sTitle, 4, true);
            _os.Write(this.sUrl, 5, true);
            _os.Write(this.iWeekStarType, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lBegTimestamp = _is.Read(this.lBegTimestamp, 0, false);
            this.lEndTimestamp = _is.Read(this.lEndTimestamp, 1, false);
            // Lists and nested structs go through the generic Read overload, whose result is cast
            // back to the field's type. The current list is the fallback when tag 2 is missing.
            this.vStartProps = (List<StarProps>)_is.Read<List<StarProps>>(this.vStartProps, 2, false);
            this.iWeekDelta = _is.Read(this.iWeekDelta, 3, false);
            this.sTitle = _is.Read(this.sTitle, 4, false);
            this.sUrl = _is.Read(this.sUrl, 5, false);
            this.iWeekStarType = _is.Read(this.iWeekStarType, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp_os = new JceDisplayer(_os, _level);
            _disp_os.Display(this.lBegTimestamp, "lBegTimestamp");
            _disp_os.Display(this.lEndTimestamp, "lEndTimestamp");
            _disp_os.Display<ZENTERIX.StarProps>(this.vStartProps, "vStartProps");
            _disp_os.Display(this.iWeekDelta, "iWeekDelta");
            _disp_os.Display(this.sTitle, "sTitle");
            _disp_os.Display(this.sUrl, "sUrl");
            _disp_os.Display(this.iWeekStarType, "iWeekStarType");
        }
    }
}
