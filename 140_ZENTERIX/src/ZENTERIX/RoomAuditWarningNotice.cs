/*
 * Carries two long ids and two tip strings as a JCE struct tagged 0 to 3 in declaration order.
 * WriteTo sends the backing fields, ReadFrom assigns the properties in the same order, and Display
 * prints each by name. The strings start as the empty string and the ids at 0.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RoomAuditWarningNotice : Wup.Jce.JceStruct {
                /// <summary>
                /// lUid and lPid are 64-bit longs under tags 0 and 1, with no checks on their
                /// values.
                /// </summary>
                public long lUid
                    {
                        get
                            {
                                return _lUid;
                            }
                        set
                            {
                                _lUid = value;
                            }
                    }
                private long _lUid;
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
                /// <summary>
                /// sSystemTips and sSendTips are separate strings under tags 2 and 3; the struct
                /// does not combine or format them.
                /// </summary>
                public string sSystemTips
                    {
                        get
                            {
                                return _sSystemTips;
                            }
                        set
                            {
                                _sSystemTips = value;
                            }
                    }
                private string _sSystemTips = "";
                public string sSendTips
                    {
                        get
                            {
                                return _sSendTips;
                            }
                        set
                            {
                                _sSendTips = value;
                            }
                    }
                private string _sSendTips = "";

                /// <summary>
                /// The two strings use the overload with the extra true argument, and the two longs
                /// use the plain one.
                /// </summary>
                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write(this._lUid, 0);
                        _os.Write(this._lPid, 1);
                        _os.Write(this._sSystemTips, 2, true);
                        _os.Write(this._sSendTips, 3, true);
                    }

                 /// <summary>
                 /// Reads tags 0 to 3 in the same order, each with its current value and the false
                 /// flag, and assigns the result through the property.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.lUid = _is.Read(this.lUid, 0, false);
                        this.lPid = _is.Read(this.lPid, 1, false);
                        this.sSystemTips = _is.Read(this.sSystemTips, 2, false);
                        this.sSendTips = _is.Read(this.sSendTips, 3, false);
                    }

                    /// <summary>
                    /// Prints the four fields in tag order, with labels that match the property
                    /// names.
                    /// </summary>
                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.lUid, "lUid");
                            _jd.Display(this.lPid, "lPid");
                            _jd.Display(this.sSystemTips, "sSystemTips");
                            _jd.Display(this.sSendTips, "sSendTips");
                        }
}
}
