/*
 * Carries four long ids, lLiveId, lPid, lTid and lSid, as a JCE struct under tags 0 to 3;
 * ReportMessageReq nests it under its own tag 1. WriteTo sends the backing fields, ReadFrom fills
 * the properties in the same tag order, and Display lists them. All four start at 0 on a new
 * instance.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RMessageScene : Wup.Jce.JceStruct {
                /// <summary>
                /// Each id is a 64-bit long with a plain getter and setter; nothing checks its
                /// range or sign.
                /// </summary>
                public long lLiveId
                    {
                        get
                            {
                                return _lLiveId;
                            }
                        set
                            {
                                _lLiveId = value;
                            }
                    }
                private long _lLiveId;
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
                public long lTid
                    {
                        get
                            {
                                return _lTid;
                            }
                        set
                            {
                                _lTid = value;
                            }
                    }
                private long _lTid;
                public long lSid
                    {
                        get
                            {
                                return _lSid;
                            }
                        set
                            {
                                _lSid = value;
                            }
                    }
                private long _lSid;

                /// <summary>
                /// The tag numbers follow declaration order, from 0 for lLiveId up to 3 for lSid,
                /// and must match ReadFrom.
                /// </summary>
                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write(this._lLiveId, 0);
                        _os.Write(this._lPid, 1);
                        _os.Write(this._lTid, 2);
                        _os.Write(this._lSid, 3);
                    }

                 /// <summary>
                 /// Reads the four tags in order. Each call passes the current value, the tag and
                 /// the false flag, and the result is assigned to the matching property.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.lLiveId = _is.Read(this.lLiveId, 0, false);
                        this.lPid = _is.Read(this.lPid, 1, false);
                        this.lTid = _is.Read(this.lTid, 2, false);
                        this.lSid = _is.Read(this.lSid, 3, false);
                    }

                    /// <summary>
                    /// Prints the four ids in tag order, with their property names as labels.
                    /// </summary>
                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.lLiveId, "lLiveId");
                            _jd.Display(this.lPid, "lPid");
                            _jd.Display(this.lTid, "lTid");
                            _jd.Display(this.lSid, "lSid");
                        }
}
}
