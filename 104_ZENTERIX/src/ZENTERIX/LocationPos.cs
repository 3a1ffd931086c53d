/*
 * Holds a latitude and longitude pair as doubles and moves them through a JCE stream under tags 0
 * and 1, with Display printing both by name.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class LocationPos : JceStruct
    {
        /// <summary>
        /// Both coordinates start at -1 rather than 0, so an instance that was never set, or was
        /// read from a stream without these tags, reports -1 for each.
        /// </summary>
        private double _lat = -1;
        private double _lng = -1;

        public double lat
        {

            get
            {
                return _lat;
            }
            set
            {
                _lat = value;
            }
        }

        public double lng
        {

            get
            {
                return _lng;
            }
            set
            {
                _lng = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lat, 0);
            _os.Write(this.lng, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current value is passed in as the fallback, so a missing tag keeps the -1 set at
            // construction.
            this.lat = (double)_is.Read(this.lat, 0, false);
            this.lng = (double)_is.Read(this.lng, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.lat, "lat");
            _jd.Display(this.lng, "lng");
        }

        public LocationPos()
        {
        }
    }
}
