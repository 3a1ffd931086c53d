/*
 * Holds a latitude and longitude pair as a Jce struct, with tag 0 for lat and tag 1 for lng.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class LocationPos: JceStruct {
    /// <summary>
    /// Both coordinates start at -1, not 0. A stream that lacks tag 0 therefore leaves lat at -1.
    /// </summary>
    private double _lat = -(double)1;
    private double _lng = -(double)1;

    public double lat {
      get { return _lat; }
      set { _lat = value; }
    }
    public double lng {
      get { return _lng; }
      set { _lng = value; }
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(lat, 0);
      _os.Write(lng, 1);
    }
    public override void ReadFrom(JceInputStream _is) {
      // The Read result is cast back to double before it is stored.
      lat = (double)_is.Read(lat, 0, false);
      lng = (double)_is.Read(lng, 1, false);
    }
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds=new JceDisplayer(_os, _level);
      _ds.Display(lat, "lat");
      _ds.Display(lng, "lng");
    }
  }
}
