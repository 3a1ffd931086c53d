/*
 * Holds five strings, a title and four image URL fields, as a JCE struct tagged 0 to 4 in
 * declaration order. Because it has no numeric fields, every write uses the string overload with
 * the extra true argument. ReadFrom reads the same tags back in order, and Display prints each
 * under its property name; every field starts as the empty string.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RoomBackgroundDetail : Wup.Jce.JceStruct {
                /// <summary>
                /// sTitle takes tag 0, and the URL fields follow in the order Pc, Mobile, Web,
                /// Assistant.
                /// </summary>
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
                /// Each URL is held as a plain string; nothing here checks its format.
                /// </summary>
                public string sPcImgUrl
                    {
                        get
                            {
                                return _sPcImgUrl;
                            }
                        set
                            {
                                _sPcImgUrl = value;
                            }
                    }
                private string _sPcImgUrl = "";
                public string sMobileImgUrl
                    {
                        get
                            {
                                return _sMobileImgUrl;
                            }
                        set
                            {
                                _sMobileImgUrl = value;
                            }
                    }
                private string _sMobileImgUrl = "";
                public string sWebImgUrl
                    {
                        get
                            {
                                return _sWebImgUrl;
                            }
                        set
                            {
                                _sWebImgUrl = value;
                            }
                    }
                private string _sWebImgUrl = "";
                public string sAssistantImgUrl
                    {
                        get
                            {
                                return _sAssistantImgUrl;
                            }
                        set
                            {
                                _sAssistantImgUrl = value;
                            }
                    }
                private string _sAssistantImgUrl = "";

                /// <summary>
                /// Tags 0 to 4 follow declaration order. Because all the fields share one type,
                /// swapping two lines here would swap the values a reader stores, with no cast or
                /// other error to signal it.
                /// </summary>
                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write(this._sTitle, 0, true);
                        _os.Write(this._sPcImgUrl, 1, true);
                        _os.Write(this._sMobileImgUrl, 2, true);
                        _os.Write(this._sWebImgUrl, 3, true);
                        _os.Write(this._sAssistantImgUrl, 4, true);
                    }

                 /// <summary>
                 /// Reads the five tags in the same order, each with its current value and the
                 /// false flag.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.sTitle = _is.Read(this.sTitle, 0, false);
                        this.sPcImgUrl = _is.Read(this.sPcImgUrl, 1, false);
                        this.sMobileImgUrl = _is.Read(this.sMobileImgUrl, 2, false);
                        this.sWebImgUrl = _is.Read(this.sWebImgUrl, 3, false);
                        this.sAssistantImgUrl = _is.Read(this.sAssistantImgUrl, 4, false);
                    }

                    /// <summary>
                    /// Prints the five strings in tag order under their property names.
                    /// </summary>
                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.sTitle, "sTitle");
                            _jd.Display(this.sPcImgUrl, "sPcImgUrl");
                            _jd.Display(this.sMobileImgUrl, "sMobileImgUrl");
                            _jd.Display(this.sWebImgUrl, "sWebImgUrl");
                            _jd.Display(this.sAssistantImgUrl, "sAssistantImgUrl");
                        }
}
}
