/*
 * Jce record holding three integers, iHour, iMinues and iSeconds, under tags 0, 1 and 2, written,
 * read and displayed in that fixed order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GiftInventOpenAwardPoolTime : JceStruct
    {

        /// <summary>
        /// All three fields start at 0, so a new instance encodes 0 for each tag until a caller
        /// assigns values.
        /// </summary>
        private int _iHour = 0;
        public int iHour
        {
            get
            {
                return _iHour;
            }
            set
            {
                _iHour = value;
            }
        }

        private int _iMinues = 0;
        public int iMinues
        {
            get
            {
                return _iMinues;
            }
            set
            {
                _iMinues = value;
            }
        }

        private int _iSeconds = 0;
        public int iSeconds
        {
            get
            {
                return _iSeconds;
            }
            set
            {
                _iSeconds = value;
            }
        }

        /// <summary>
        /// The tag numbers, not the field names, identify iHour, iMinues and iSeconds on the wire,
        /// and ReadFrom reads them back with the same numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iHour, 0);
            _os.Write(iMinues, 1);
            _os.Write(iSeconds, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iHour = _is.Read(iHour, 0, false);
            iMinues = _is.Read(iMinues, 1, false);
            iSeconds = _is.Read(iSeconds, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iHour, "iHour");
            _ds.Display(iMinues, "iMinues");
            _ds.Display(iSeconds, "iSeconds");
        }
    }
}
