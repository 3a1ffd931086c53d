/*
 * Describes one level entry as a JCE struct of a long id, five strings and one int status, tagged
 * 0 to 6 in declaration order; RevenueHourRankNotice nests it under tag 10. WriteTo sends the
 * backing fields, ReadFrom fills the properties in the same order, and Display prints each by
 * name. On a new instance each string starts as the empty string and the two numbers start at 0,
 * so every tag already has a value.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RevenueActivityLevelItem : Wup.Jce.JceStruct {
                /// <summary>
                /// lPid takes tag 0 and is the only long in the struct.
                /// </summary>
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
                /// The string fields start as the empty string, not null, and their setters store
                /// whatever value they are given.
                /// </summary>
                public string sLevelIcon
                    {
                        get
                            {
                                return _sLevelIcon;
                            }
                        set
                            {
                                _sLevelIcon = value;
                            }
                    }
                private string _sLevelIcon = "";
                /// <summary>
                /// sExtern is held as a plain string; nothing in this struct parses it.
                /// </summary>
                public string sExtern
                    {
                        get
                            {
                                return _sExtern;
                            }
                        set
                            {
                                _sExtern = value;
                            }
                    }
                private string _sExtern = "";
                public string sRNUrl
                    {
                        get
                            {
                                return _sRNUrl;
                            }
                        set
                            {
                                _sRNUrl = value;
                            }
                    }
                private string _sRNUrl = "";
                public string sLevelName
                    {
                        get
                            {
                                return _sLevelName;
                            }
                        set
                            {
                                _sLevelName = value;
                            }
                    }
                private string _sLevelName = "";
                /// <summary>
                /// iStatus sits at tag 5, between the strings, so it is the one int inside the run
                /// of string tags.
                /// </summary>
                public int iStatus
                    {
                        get
                            {
                                return _iStatus;
                            }
                        set
                            {
                                _iStatus = value;
                            }
                    }
                private int _iStatus;
                public string sTitle
                    {
                        get
                            {
                                return _sTitle;
                            }
                        set
                            {
                                _sTitle = value;
                            }
                    }
                private string _sTitle = "";

                /// <summary>
                /// Writes tags 0 to 6. The strings use the overload with the extra true argument,
                /// while the long and the int use the plain one.
                /// </summary>
                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write(this._lPid, 0);
                        _os.Write(this._sLevelIcon, 1, true);
                        _os.Write(this._sExtern, 2, true);
                        _os.Write(this._sRNUrl, 3, true);
                        _os.Write(this._sLevelName, 4, true);
                        // The int at tag 5 breaks the run of strings, so the write order here must
                        // follow the tags rather than group the fields by type.
                        _os.Write(this._iStatus, 5);
                        _os.Write(this._sTitle, 6, true);
                    }

                 /// <summary>
                 /// Reads tags 0 to 6 in the same order, each with its current value and the false
                 /// flag, and assigns the result through the property.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.lPid = _is.Read(this.lPid, 0, false);
                        this.sLevelIcon = _is.Read(this.sLevelIcon, 1, false);
                        this.sExtern = _is.Read(this.sExtern, 2, false);
                        this.sRNUrl = _is.Read(this.sRNUrl, 3, false);
                        this.sLevelName = _is.Read(this.sLevelName, 4, false);
                        this.iStatus = _is.Read(this.iStatus, 5, false);
                        this.sTitle = _is.Read(this.sTitle, 6, false);
                    }

                    /// <summary>
                    /// The labels equal the property names and are printed in tag order.
                    /// </summary>
                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.lPid, "lPid");
                            _jd.Display(this.sLevelIcon, "sLevelIcon");
                            _jd.Display(this.sExtern, "sExtern");
                            _jd.Display(this.sRNUrl, "sRNUrl");
                            _jd.Display(this.sLevelName, "sLevelName");
                            _jd.Display(this.iStatus, "iStatus");
                            _jd.Display(this.sTitle, "sTitle");
                        }
}
}
