/*
 * Carries one long user id and five int values, iRelation and four time-named fields, as a JCE
 * struct tagged 0 to 5 in declaration order. WriteTo sends the backing fields, ReadFrom assigns
 * the properties in the same order, and Display prints each under its own name. Nothing in the
 * class links the fields or checks them against one another; each value is whatever was last set
 * or read.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RelationItem : Wup.Jce.JceStruct {
                /// <summary>
                /// lUid is the only 64-bit field and takes tag 0; all the other fields are 32-bit
                /// ints.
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
                /// <summary>
                /// iRelation is stored as a bare int; the struct defines no constants or checks for
                /// its values.
                /// </summary>
                public int iRelation
                    {
                        get
                            {
                                return _iRelation;
                            }
                        set
                            {
                                _iRelation = value;
                            }
                    }
                private int _iRelation;
                /// <summary>
                /// The four time fields are ints, not longs. Each has a getter and setter with no
                /// conversion, so whatever unit the sender uses passes through unchanged.
                /// </summary>
                public int iSubscribeToTime
                    {
                        get
                            {
                                return _iSubscribeToTime;
                            }
                        set
                            {
                                _iSubscribeToTime = value;
                            }
                    }
                private int _iSubscribeToTime;
                public int iSubscribeFromTime
                    {
                        get
                            {
                                return _iSubscribeFromTime;
                            }
                        set
                            {
                                _iSubscribeFromTime = value;
                            }
                    }
                private int _iSubscribeFromTime;
                public int iBlackTime
                    {
                        get
                            {
                                return _iBlackTime;
                            }
                        set
                            {
                                _iBlackTime = value;
                            }
                    }
                private int _iBlackTime;
                public int iModifyTime
                    {
                        get
                            {
                                return _iModifyTime;
                            }
                        set
                            {
                                _iModifyTime = value;
                            }
                    }
                private int _iModifyTime;

                /// <summary>
                /// Tags 0 to 5 follow the field order lUid, iRelation, iSubscribeToTime,
                /// iSubscribeFromTime, iBlackTime, iModifyTime. Because five of these are ints,
                /// swapping two of their writes would swap the values a reader stores, with no
                /// error.
                /// </summary>
                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write(this._lUid, 0);
                        _os.Write(this._iRelation, 1);
                        _os.Write(this._iSubscribeToTime, 2);
                        _os.Write(this._iSubscribeFromTime, 3);
                        _os.Write(this._iBlackTime, 4);
                        _os.Write(this._iModifyTime, 5);
                    }

                 /// <summary>
                 /// Reads tags 0 to 5 in the order WriteTo uses, each with its current value and
                 /// the false flag.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.lUid = _is.Read(this.lUid, 0, false);
                        this.iRelation = _is.Read(this.iRelation, 1, false);
                        this.iSubscribeToTime = _is.Read(this.iSubscribeToTime, 2, false);
                        this.iSubscribeFromTime = _is.Read(this.iSubscribeFromTime, 3, false);
                        this.iBlackTime = _is.Read(this.iBlackTime, 4, false);
                        this.iModifyTime = _is.Read(this.iModifyTime, 5, false);
                    }

                    /// <summary>
                    /// The labels match the property names one to one and are printed in tag order.
                    /// </summary>
                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.lUid, "lUid");
                            _jd.Display(this.iRelation, "iRelation");
                            _jd.Display(this.iSubscribeToTime, "iSubscribeToTime");
                            _jd.Display(this.iSubscribeFromTime, "iSubscribeFromTime");
                            _jd.Display(this.iBlackTime, "iBlackTime");
                            _jd.Display(this.iModifyTime, "iModifyTime");
                        }
}
}
