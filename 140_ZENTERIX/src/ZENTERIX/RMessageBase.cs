/*
 * Encodes a sender's long id, a nickname string and a content string as a JCE struct under tags 0,
 * 1 and 2. WriteTo and ReadFrom walk those tags in the same order, and Display prints them. Both
 * RMessage and ReportMessageReq nest this type.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RMessageBase : Wup.Jce.JceStruct {
                public long lSenderUid
                    {
                        get
                            {
                                return _lSenderUid;
                            }
                        set
                            {
                                _lSenderUid = value;
                            }
                    }
                private long _lSenderUid;
                public string sSenderNick
                    {
                        get
                            {
                                return _sSenderNick;
                            }
                        set
                            {
                                _sSenderNick = value;
                            }
                    }
                /// <summary>
                /// The string fields start as the empty string rather than null, so a fresh
                /// instance already has a string in every string tag.
                /// </summary>
                private string _sSenderNick = "";
                public string sContent
                    {
                        get
                            {
                                return _sContent;
                            }
                        set
                            {
                                _sContent = value;
                            }
                    }
                private string _sContent = "";

                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write(this._lSenderUid, 0);
                        // Only the strings are written with the extra true argument; the long at
                        // tag 0 uses the two-argument overload.
                        _os.Write(this._sSenderNick, 1, true);
                        _os.Write(this._sContent, 2, true);
                    }

                 /// <summary>
                 /// Reads tags 0 to 2 in write order, each with its current value and the false
                 /// flag, and assigns the result through the property.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.lSenderUid = _is.Read(this.lSenderUid, 0, false);
                        this.sSenderNick = _is.Read(this.sSenderNick, 1, false);
                        this.sContent = _is.Read(this.sContent, 2, false);
                    }

                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.lSenderUid, "lSenderUid");
                            _jd.Display(this.sSenderNick, "sSenderNick");
                            // The label printed for sContent is sBarrageAddOneContent, not the
                            // property name, so search dumps by that label.
                            _jd.Display(this.sContent, "sBarrageAddOneContent");
                        }
}
}
