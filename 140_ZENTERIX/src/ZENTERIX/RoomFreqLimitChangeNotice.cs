/*
 * Sends a long id, an int type and a nested RoomFreqLimitInfo as a JCE struct under tags 0, 1 and
 * 2. WriteTo, ReadFrom and Display walk the same three fields in that order, and the numbers start
 * at 0 on a new instance.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RoomFreqLimitChangeNotice : Wup.Jce.JceStruct {
                public long lPid
                    {
                        get
                            {
                                return _lPid;
                            }
                        set
                            {
                                _lPid = value;
                            }
                    }
                private long _lPid;
                public int iType
                    {
                        get
                            {
                                return _iType;
                            }
                        set
                            {
                                _iType = value;
                            }
                    }
                private int _iType;
                /// <summary>
                /// tInfo is an auto-property with no initializer, so it is null on a new instance;
                /// it is written as a JceStruct under tag 2.
                /// </summary>
                public RoomFreqLimitInfo tInfo { get; set; }

                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write(this._lPid, 0);
                        _os.Write(this._iType, 1);
                        _os.Write((Wup.Jce.JceStruct)this.tInfo, 2);
                    }

                 /// <summary>
                 /// Reads the three tags in order. The result for tag 2 is cast to
                 /// RoomFreqLimitInfo, so the sender must put that type there.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.lPid = _is.Read(this.lPid, 0, false);
                        this.iType = _is.Read(this.iType, 1, false);
                        this.tInfo = (RoomFreqLimitInfo)_is.Read(this.tInfo, 2, false);
                    }

                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.lPid, "lPid");
                            _jd.Display(this.iType, "iType");
                            _jd.Display(this.tInfo, "tInfo");
                        }
}
}
