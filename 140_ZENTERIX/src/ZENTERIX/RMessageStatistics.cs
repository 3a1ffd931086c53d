/*
 * Wraps a single int count, iRCount, as a JCE struct under tag 0, which RMessage nests under its
 * tag 1; WriteTo, ReadFrom and Display each touch only that one field.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RMessageStatistics : Wup.Jce.JceStruct {
                public int iRCount
                    {
                        get
                            {
                                return _iRCount;
                            }
                        set
                            {
                                _iRCount = value;
                            }
                    }
                private int _iRCount;

                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write(this._iRCount, 0);
                    }

                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        // The read passes the current count and tag 0, and the returned int is
                        // stored back through the property.
                        this.iRCount = _is.Read(this.iRCount, 0, false);
                    }

                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.iRCount, "iRCount");
                        }
}
}
