/*
 * Holds a single int, iLevel, as a JCE struct under tag 0; WriteTo, ReadFrom and Display each
 * handle only that field, which starts at 0 on a new instance.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RepeatMessengerFilterDecorationInfo : Wup.Jce.JceStruct {
                public int iLevel
                    {
                        get
                            {
                                return _iLevel;
                            }
                        set
                            {
                                _iLevel = value;
                            }
                    }
                private int _iLevel;

                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write(this._iLevel, 0);
                    }

                 /// <summary>
                 /// The read passes the current iLevel with tag 0, and the returned int is stored
                 /// through the property.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.iLevel = _is.Read(this.iLevel, 0, false);
                    }

                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.iLevel, "iLevel");
                        }
}
}
