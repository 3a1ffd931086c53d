/*
 * Bundles an hourly ranking update as a JCE struct with thirteen tags: three lists of
 * RevenueHourRankItem, one single RevenueHourRankItem, a nested RevenueActivityLevelItem, one long
 * and seven ints. WriteTo emits tags 0 to 12 in order, casting lists to object and structs to
 * JceStruct to pick the Write overload. ReadFrom reads the same tags and casts each result back to
 * its declared type, and Display prints every field by name. The list and struct properties start
 * as null and the numeric fields at 0.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RevenueHourRankNotice : Wup.Jce.JceStruct {
                /// <summary>
                /// vRankItem, vPreRankTop and vCurRankItem share the element type
                /// RevenueHourRankItem but sit under tags 0, 4 and 5, so only the tag tells a
                /// reader which list is which.
                /// </summary>
                public System.Collections.Generic.List<RevenueHourRankItem> vRankItem { get; set; }
                /// <summary>
                /// tCurRankItem is a single RevenueHourRankItem under tag 1, separate from the
                /// vCurRankItem list under tag 5.
                /// </summary>
                public RevenueHourRankItem tCurRankItem { get; set; }
                /// <summary>
                /// lLessValue is the only long among the scalar fields; it is stored as sent and
                /// not derived from the rank items.
                /// </summary>
                public long lLessValue
                    {
                        get
                            {
                                return _lLessValue;
                            }
                        set
                            {
                                _lLessValue = value;
                            }
                    }
                private long _lLessValue;
                public int iGameId
                    {
                        get
                            {
                                return _iGameId;
                            }
                        set
                            {
                                _iGameId = value;
                            }
                    }
                private int _iGameId;
                public System.Collections.Generic.List<RevenueHourRankItem> vPreRankTop { get; set; }
                public System.Collections.Generic.List<RevenueHourRankItem> vCurRankItem { get; set; }
                /// <summary>
                /// iRanking and iRankingChange are plain ints set by the sender; nothing here
                /// computes them from the lists.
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
                public int iRankingChange
                    {
                        get
                            {
                                return _iRankingChange;
                            }
                        set
                            {
                                _iRankingChange = value;
                            }
                    }
                private int _iRankingChange;
                /// <summary>
                /// iPreHour and iCurHour are ints kept as received, with no range check.
                /// </summary>
                public int iPreHour
                    {
                        get
                            {
                                return _iPreHour;
                            }
                        set
                            {
                                _iPreHour = value;
                            }
                    }
                private int _iPreHour;
                public int iCurHour
                    {
                        get
                            {
                                return _iCurHour;
                            }
                        set
                            {
                                _iCurHour = value;
                            }
                    }
                private int _iCurHour;
                /// <summary>
                /// A nested RevenueActivityLevelItem under tag 10; it is null on a new instance.
                /// </summary>
                public RevenueActivityLevelItem tCurLevelItem { get; set; }
                /// <summary>
                /// iShowScoreMode and iShowIconMode take the last two tags, 11 and 12, and pass
                /// through as raw ints.
                /// </summary>
                public int iShowScoreMode
                    {
                        get
                            {
                                return _iShowScoreMode;
                            }
                        set
                            {
                                _iShowScoreMode = value;
                            }
                    }
                private int _iShowScoreMode;
                public int iShowIconMode
                    {
                        get
                            {
                                return _iShowIconMode;
                            }
                        set
                            {
                                _iShowIconMode = value;
                            }
                    }
                private int _iShowIconMode;

                /// <summary>
                /// The tag order mixes lists, structs and scalars, so each write keeps its own tag
                /// rather than grouping by type. Tags 0, 4 and 5 must stay lists of
                /// RevenueHourRankItem for the casts in ReadFrom to hold.
                /// </summary>
                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        // Lists are cast to object so that they bind to the general overload.
                        _os.Write((object)this.vRankItem, 0);
                        // Structs are cast to JceStruct so that the struct overload is used.
                        _os.Write((Wup.Jce.JceStruct)this.tCurRankItem, 1);
                        _os.Write(this._lLessValue, 2);
                        _os.Write(this._iGameId, 3);
                        _os.Write((object)this.vPreRankTop, 4);
                        _os.Write((object)this.vCurRankItem, 5);
                        _os.Write(this._iRanking, 6);
                        _os.Write(this._iRankingChange, 7);
                        _os.Write(this._iPreHour, 8);
                        _os.Write(this._iCurHour, 9);
                        _os.Write((Wup.Jce.JceStruct)this.tCurLevelItem, 10);
                        _os.Write(this._iShowScoreMode, 11);
                        _os.Write(this._iShowIconMode, 12);
                    }

                 /// <summary>
                 /// Reads tags 0 to 12 in the order WriteTo uses, each with its current value and
                 /// the false flag.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        // Results of reference type come back as object and are cast to the
                        // declared type; a non-null value of another type under the tag makes the
                        // cast throw InvalidCastException.
                        this.vRankItem = (System.Collections.Generic.List<RevenueHourRankItem>)_is.Read(this.vRankItem, 0, false);
                        this.tCurRankItem = (RevenueHourRankItem)_is.Read(this.tCurRankItem, 1, false);
                        this.lLessValue = _is.Read(this.lLessValue, 2, false);
                        this.iGameId = _is.Read(this.iGameId, 3, false);
                        this.vPreRankTop = (System.Collections.Generic.List<RevenueHourRankItem>)_is.Read(this.vPreRankTop, 4, false);
                        this.vCurRankItem = (System.Collections.Generic.List<RevenueHourRankItem>)_is.Read(this.vCurRankItem, 5, false);
                        this.iRanking = _is.Read(this.iRanking, 6, false);
                        this.iRankingChange = _is.Read(this.iRankingChange, 7, false);
                        this.iPreHour = _is.Read(this.iPreHour, 8, false);
                        this.iCurHour = _is.Read(this.iCurHour, 9, false);
                        // Tag 10 is cast to RevenueActivityLevelItem, the type WriteTo sends
                        // there.
                        this.tCurLevelItem = (RevenueActivityLevelItem)_is.Read(this.tCurLevelItem, 10, false);
                        this.iShowScoreMode = _is.Read(this.iShowScoreMode, 11, false);
                        this.iShowIconMode = _is.Read(this.iShowIconMode, 12, false);
                    }

                    /// <summary>
                    /// Prints all thirteen fields in tag order, labelled with their property names.
                    /// </summary>
                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.vRankItem, "vRankItem");
                            _jd.Display(this.tCurRankItem, "tCurRankItem");
                            _jd.Display(this.lLessValue, "lLessValue");
                            _jd.Display(this.iGameId, "iGameId");
                            _jd.Display(this.vPreRankTop, "vPreRankTop");
                            _jd.Display(this.vCurRankItem, "vCurRankItem");
                            _jd.Display(this.iRanking, "iRanking");
                            _jd.Display(this.iRankingChange, "iRankingChange");
                            _jd.Display(this.iPreHour, "iPreHour");
                            _jd.Display(this.iCurHour, "iCurHour");
                            _jd.Display(this.tCurLevelItem, "tCurLevelItem");
                            _jd.Display(this.iShowScoreMode, "iShowScoreMode");
                            _jd.Display(this.iShowIconMode, "iShowIconMode");
                        }
}
}
