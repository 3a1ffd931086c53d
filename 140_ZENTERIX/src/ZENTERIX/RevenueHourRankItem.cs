/*
 * Represents one ranked entry as a JCE struct of eight fields, tagged 0 to 7 in this order: a long
 * id, a long score, an int ranking, nick and avatar strings, an int live flag, an action string
 * and an int score change. RevenueHourRankNotice uses this type both as a single item and as the
 * element of three lists. WriteTo sends the backing fields, ReadFrom assigns the properties in the
 * same tag order, and Display prints them by name.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RevenueHourRankItem : Wup.Jce.JceStruct {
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
                /// lScore is a 64-bit long, while iScoreChange at tag 7 is a 32-bit int; nothing
                /// here derives one from the other.
                /// </summary>
                public long lScore
                    {
                        get
                            {
                                return _lScore;
                            }
                        set
                            {
                                _lScore = value;
                            }
                    }
                private long _lScore;
                /// <summary>
                /// iRanking is stored as sent; the struct does not compute it or check it against
                /// lScore.
                /// </summary>
                public int iRanking
                    {
                        get
                            {
                                return _iRanking;
                            }
                        set
                            {
                                _iRanking = value;
                            }
                    }
                private int _iRanking;
                /// <summary>
                /// Both of these strings start as the empty string and are written with the extra
                /// true argument.
                /// </summary>
                public string sNick
                    {
                        get
                            {
                                return _sNick;
                            }
                        set
                            {
                                _sNick = value;
                            }
                    }
                private string _sNick = "";
                public string sAvatarUrl
                    {
                        get
                            {
                                return _sAvatarUrl;
                            }
                        set
                            {
                                _sAvatarUrl = value;
                            }
                    }
                private string _sAvatarUrl = "";
                /// <summary>
                /// iIsLive is an int, not a bool, so any int value passes through unchanged.
                /// </summary>
                public int iIsLive
                    {
                        get
                            {
                                return _iIsLive;
                            }
                        set
                            {
                                _iIsLive = value;
                            }
                    }
                private int _iIsLive;
                /// <summary>
                /// sAction is held as a plain string; nothing in the struct parses or acts on it.
                /// </summary>
                public string sAction
                    {
                        get
                            {
                                return _sAction;
                            }
                        set
                            {
                                _sAction = value;
                            }
                    }
                private string _sAction = "";
                public int iScoreChange
                    {
                        get
                            {
                                return _iScoreChange;
                            }
                        set
                            {
                                _iScoreChange = value;
                            }
                    }
                private int _iScoreChange;

                /// <summary>
                /// Writes tags 0 to 7. The string tags 3, 4 and 6 sit between numeric ones, so the
                /// write order follows the tags, not the field types.
                /// </summary>
                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write(this._lPid, 0);
                        _os.Write(this._lScore, 1);
                        _os.Write(this._iRanking, 2);
                        _os.Write(this._sNick, 3, true);
                        _os.Write(this._sAvatarUrl, 4, true);
                        _os.Write(this._iIsLive, 5);
                        _os.Write(this._sAction, 6, true);
                        _os.Write(this._iScoreChange, 7);
                    }

                 /// <summary>
                 /// Reads tags 0 to 7 in the same order. Each call passes the current value with
                 /// the false flag, and the result is stored through the property.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.lPid = _is.Read(this.lPid, 0, false);
                        this.lScore = _is.Read(this.lScore, 1, false);
                        this.iRanking = _is.Read(this.iRanking, 2, false);
                        this.sNick = _is.Read(this.sNick, 3, false);
                        this.sAvatarUrl = _is.Read(this.sAvatarUrl, 4, false);
                        this.iIsLive = _is.Read(this.iIsLive, 5, false);
                        this.sAction = _is.Read(this.sAction, 6, false);
                        this.iScoreChange = _is.Read(this.iScoreChange, 7, false);
                    }

                    /// <summary>
                    /// Prints the eight fields in tag order, each labelled with its property name.
                    /// </summary>
                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.lPid, "lPid");
                            _jd.Display(this.lScore, "lScore");
                            _jd.Display(this.iRanking, "iRanking");
                            _jd.Display(this.sNick, "sNick");
                            _jd.Display(this.sAvatarUrl, "sAvatarUrl");
                            _jd.Display(this.iIsLive, "iIsLive");
                            _jd.Display(this.sAction, "sAction");
                            _jd.Display(this.iScoreChange, "iScoreChange");
                        }
}
}
