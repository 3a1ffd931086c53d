using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A latitude and longitude pair. Both start at -1 rather than 0, so a position that never had
    /// its tags set reads back as (-1, -1) instead of a real point at (0, 0).
    /// </summary>
    public sealed class LocationPos : JceStruct
    {
        private double _lat = -1d;

        private double _lng = -1d;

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
            _os.Write(lat, 0);
            _os.Write(lng, 1);
        }

        /// <summary>
        /// If tag 0 or 1 is absent, the -1 starting value (or whatever was assigned before)
        /// survives. For example, a stream carrying only lat = 31.2 yields lat 31.2 and lng -1.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lat = _is.Read(lat, 0, false);
            lng = _is.Read(lng, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lat, "lat");
            _ds.Display(lng, "lng");
        }
    }
}
