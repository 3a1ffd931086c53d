/*
 * Holds a JCE-encoded reply for fan-group tasks: a return code, two long ids, several nested lists
 * and structs, and one string-to-string map. WriteTo emits each value under a fixed numeric tag
 * from 0 to 13. ReadFrom reads the same tags back in the same order and assigns them through the
 * properties. Display writes every field, with its name, into a StringBuilder. The three methods
 * share only the properties, and the tag numbers are the contract with any peer that encodes or
 * decodes this struct, so WriteTo and ReadFrom must be changed together.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class QueryFansGroupTaskInfoRsp : Wup.Jce.JceStruct {
                /// <summary>
                /// Scalar fields use explicit backing fields, which WriteTo reads directly; on a
                /// new instance each of them starts at 0.
                /// </summary>
                public int iRetCode
                    {
                        get
                            {
                                return _iRetCode;
                            }
                        set
                            {
                                _iRetCode = value;
                            }
                    }
                private int _iRetCode;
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
                /// The collection and nested-struct properties are auto-properties with no
                /// initializer, so they are null on a new instance until they are assigned or
                /// filled by ReadFrom.
                /// </summary>
                public System.Collections.Generic.List<FGUserTaskInfoGroup> vGroup { get; set; }
                public FGDayInfo tDayInfo { get; set; }
                public System.Collections.Generic.List<CompletedFGUserTask> vComTask { get; set; }
                public System.Collections.Generic.List<FGPresenterTaskInfoGroup> vPresenterGroup { get; set; }
                public FansDayWelfare tDayWelfare { get; set; }
                public System.Collections.Generic.List<FGPeriodTaskGroupInfo> vPeriodTask { get; set; }
                public System.Collections.Generic.List<FGCommonWelfareItem> vFGCommWelfare { get; set; }
                /// <summary>
                /// This string-to-string map is the struct's only map; it goes out under tag 10 as
                /// an IDictionary.
                /// </summary>
                public System.Collections.Generic.Dictionary<string, string> mFGEExtInfo { get; set; }
                public System.Collections.Generic.List<FGUserPrivilegeItemInfo> vFGUserPriList { get; set; }
                public FGUserTaskInfo tItemEmojiTask { get; set; }
                public System.Collections.Generic.List<FGUserSpecialTask> vSpecialTaskList { get; set; }

                /// <summary>
                /// Writes the fields in ascending tag order from 0 to 13. Renumbering or reusing a
                /// tag changes the layout that ReadFrom and any other reader expect.
                /// </summary>
                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        // Primitive fields bind straight to the typed Write overloads, with no
                        // cast.
                        _os.Write(this._iRetCode, 0);
                        _os.Write(this._lUid, 1);
                        _os.Write(this._lPid, 2);
                        // Lists are cast to object so that the call binds to the general object
                        // overload rather than to a typed one.
                        _os.Write((object)this.vGroup, 3);
                        // Nested structs are cast to JceStruct so that the struct overload is
                        // chosen.
                        _os.Write((Wup.Jce.JceStruct)this.tDayInfo, 4);
                        _os.Write((object)this.vComTask, 5);
                        _os.Write((object)this.vPresenterGroup, 6);
                        _os.Write((Wup.Jce.JceStruct)this.tDayWelfare, 7);
                        _os.Write((object)this.vPeriodTask, 8);
                        _os.Write((object)this.vFGCommWelfare, 9);
                        // The map is cast to IDictionary so that the dictionary overload handles
                        // it.
                        _os.Write((System.Collections.IDictionary)this.mFGEExtInfo, 10);
                        _os.Write((object)this.vFGUserPriList, 11);
                        _os.Write((Wup.Jce.JceStruct)this.tItemEmojiTask, 12);
                        _os.Write((object)this.vSpecialTaskList, 13);
                    }

                 /// <summary>
                 /// Reads tags 0 to 13 in the order WriteTo emits them. Each call passes the
                 /// current value, its tag and the same false flag, and the result is stored
                 /// through the property setter.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.iRetCode = _is.Read(this.iRetCode, 0, false);
                        this.lUid = _is.Read(this.lUid, 1, false);
                        this.lPid = _is.Read(this.lPid, 2, false);
                        // Read returns object, and the result is cast back to the concrete list
                        // type; a non-null value of another type under this tag would make the
                        // cast throw InvalidCastException.
                        this.vGroup = (System.Collections.Generic.List<FGUserTaskInfoGroup>)_is.Read(this.vGroup, 3, false);
                        this.tDayInfo = (FGDayInfo)_is.Read(this.tDayInfo, 4, false);
                        this.vComTask = (System.Collections.Generic.List<CompletedFGUserTask>)_is.Read(this.vComTask, 5, false);
                        this.vPresenterGroup = (System.Collections.Generic.List<FGPresenterTaskInfoGroup>)_is.Read(this.vPresenterGroup, 6, false);
                        this.tDayWelfare = (FansDayWelfare)_is.Read(this.tDayWelfare, 7, false);
                        this.vPeriodTask = (System.Collections.Generic.List<FGPeriodTaskGroupInfo>)_is.Read(this.vPeriodTask, 8, false);
                        this.vFGCommWelfare = (System.Collections.Generic.List<FGCommonWelfareItem>)_is.Read(this.vFGCommWelfare, 9, false);
                        // The map comes back as object and is cast to Dictionary<string, string>,
                        // the type WriteTo sends under tag 10.
                        this.mFGEExtInfo = (System.Collections.Generic.Dictionary<string, string>)_is.Read(this.mFGEExtInfo, 10, false);
                        this.vFGUserPriList = (System.Collections.Generic.List<FGUserPrivilegeItemInfo>)_is.Read(this.vFGUserPriList, 11, false);
                        this.tItemEmojiTask = (FGUserTaskInfo)_is.Read(this.tItemEmojiTask, 12, false);
                        this.vSpecialTaskList = (System.Collections.Generic.List<FGUserSpecialTask>)_is.Read(this.vSpecialTaskList, 13, false);
                    }

                    /// <summary>
                    /// Builds a JceDisplayer over the given StringBuilder and level, then adds one
                    /// labelled entry per field in tag order, using the property name as the label.
                    /// </summary>
                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.iRetCode, "iRetCode");
                            _jd.Display(this.lUid, "lUid");
                            _jd.Display(this.lPid, "lPid");
                            _jd.Display(this.vGroup, "vGroup");
                            _jd.Display(this.tDayInfo, "tDayInfo");
                            _jd.Display(this.vComTask, "vComTask");
                            _jd.Display(this.vPresenterGroup, "vPresenterGroup");
                            _jd.Display(this.tDayWelfare, "tDayWelfare");
                            _jd.Display(this.vPeriodTask, "vPeriodTask");
                            _jd.Display(this.vFGCommWelfare, "vFGCommWelfare");
                            _jd.Display(this.mFGEExtInfo, "mFGEExtInfo");
                            _jd.Display(this.vFGUserPriList, "vFGUserPriList");
                            _jd.Display(this.tItemEmojiTask, "tItemEmojiTask");
                            _jd.Display(this.vSpecialTaskList, "vSpecialTaskList");
                        }
}
}
