/*
 * Defines Jce-serialisable message structs for relation counts, relation entries, and subscription
 * counts and notifications. Each struct writes its fields to a JceOutputStream under fixed numeric
 * tags in WriteTo, reads them back by the same tags in ReadFrom, and prints them by name through a
 * JceDisplayer in Display. Nested structs such as UserId, Activity and RelationCount are written
 * and read as whole sub-structures, so their own WriteTo and ReadFrom run inside the parent's. The
 * classes share no state: a caller fills the properties before serialising, or calls ReadFrom and
 * then reads the properties.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    // Namespace: ZENTERIX

    public sealed class RelationCountReq : JceStruct
    {
        /// <summary>
        /// Backing fields for the value-type properties. They start at 0, which is what WriteTo
        /// sends if the caller never sets them.
        /// </summary>
        private long _lUid;
        private int _iRelation;

        // Properties
        public UserId tId { get; set; }
        public long lUid { get { return this._lUid; } set { this._lUid = value; } }
        public int iRelation { get { return this._iRelation; } set { this._iRelation = value; } }

        // Methods
        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 0, 1 and 2 must match the ones in ReadFrom and the ones the other end of the
            // wire uses. Renumbering or reusing a tag makes peers read values into the wrong
            // fields. The cast to JceStruct selects the struct overload of Write.
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lUid, 1);
            _os.Write(this.iRelation, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read is given the current value, the tag, and false as its required flag, so a
            // stream that lacks this tag is not treated as an error for the field. The result is
            // stored back into the property.
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
            this.iRelation = _is.Read(this.iRelation, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // The displayer appends each field with its name to the builder at the given nesting
            // level, in the same order as the tags.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(this.tId, "tId");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iRelation, "iRelation");
        }
    }

    /// <summary>
    /// Reply that carries a single RelationCount sub-struct under tag 0.
    /// </summary>
    public sealed class RelationCountRsp : JceStruct
    {
        // Properties
        public RelationCount tCount { get; set; }

        // Methods
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tCount, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tCount = (RelationCount)_is.Read<RelationCount>(this.tCount, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display<RelationCount>(this.tCount, "tCount");
        }
    }

    /// <summary>
    /// Flat struct of one long id and five int fields, tagged 0 to 5 in declaration order.
    /// </summary>
    public sealed class RelationItem : JceStruct
    {
        private long _lUid;
        private int _iRelation;
        private int _iSubscribeToTime;
        private int _iSubscribeFromTime;
        private int _iBlackTime;
        private int _iModifyTime;

        // Properties
        public long lUid { get { return this._lUid; } set { this._lUid = value; } }
        public int iRelation { get { return this._iRelation; } set { this._iRelation = value; } }
        public int iSubscribeToTime { get { return this._iSubscribeToTime; } set { this._iSubscribeToTime = value; } }
        public int iSubscribeFromTime { get { return this._iSubscribeFromTime; } set { this._iSubscribeFromTime = value; } }
        public int iBlackTime { get { return this._iBlackTime; } set { this._iBlackTime = value; } }
        public int iModifyTime { get { return this._iModifyTime; } set { this._iModifyTime = value; } }

        // Methods
        public override void WriteTo(JceOutputStream _os)
        {
            // The write order and tags 0 to 5 match ReadFrom below. A new field needs the next
            // unused tag in both methods.
            _os.Write(this.lUid, 0);
            _os.Write(this.iRelation, 1);
            _os.Write(this.iSubscribeToTime, 2);
            _os.Write(this.iSubscribeFromTime, 3);
            _os.Write(this.iBlackTime, 4);
            _os.Write(this.iModifyTime, 5);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iRelation = _is.Read(this.iRelation, 1, false);
            this.iSubscribeToTime = _is.Read(this.iSubscribeToTime, 2, false);
            this.iSubscribeFromTime = _is.Read(this.iSubscribeFromTime, 3, false);
            this.iBlackTime = _is.Read(this.iBlackTime, 4, false);
            this.iModifyTime = _is.Read(this.iModifyTime, 5, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iRelation, "iRelation");
            _ds.Display(this.iSubscribeToTime, "iSubscribeToTime");
            _ds.Display(this.iSubscribeFromTime, "iSubscribeFromTime");
            _ds.Display(this.iBlackTime, "iBlackTime");
            _ds.Display(this.iModifyTime, "iModifyTime");
        }
    }

    /// <summary>
    /// Request that pairs a UserId at tag 0 with an Activity at tag 1.
    /// </summary>
    public sealed class SubscribedCountReq : JceStruct
    {
        // Properties
        public UserId tId { get; set; }
        public Activity tTo { get; set; }

        // Methods
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write((JceStruct)this.tTo, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.tTo = (Activity)_is.Read<Activity>(this.tTo, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(this.tId, "tId");
            _ds.Display<Activity>(this.tTo, "tTo");
        }
    }
    /// <summary>
    /// Reply with the Activity at tag 0 and its int count at tag 1, so the Activity sits at a
    /// different tag than in the request.
    /// </summary>
    public sealed class SubscribedCountResp : JceStruct
    {
        private int _iCount;

        // Properties
        public Activity tTo { get; set; }
        public int iCount { get { return this._iCount; } set { this._iCount = value; } }

        // Methods
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tTo, 0);
            _os.Write(this.iCount, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tTo = (Activity)_is.Read<Activity>(this.tTo, 0, false);
            this.iCount = _is.Read(this.iCount, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<Activity>(this.tTo, "tTo");
            _ds.Display(this.iCount, "iCount");
        }
    }

    /// <summary>
    /// Same tag layout as SubscribedCountResp: the Activity at tag 0 and the count at tag 1.
    /// </summary>
    public sealed class SubscribeInfoNotify : JceStruct
    {
        private int _iToCount;

        // Properties
        public Activity tTo { get; set; }
        public int iToCount { get { return this._iToCount; } set { this._iToCount = value; } }

        // Methods
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tTo, 0);
            _os.Write(this.iToCount, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both fields are read as optional, as in every other ReadFrom in this file.
            this.tTo = (Activity)_is.Read<Activity>(this.tTo, 0, false);
            this.iToCount = _is.Read(this.iToCount, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<Activity>(this.tTo, "tTo");
            _ds.Display(this.iToCount, "iToCount");
        }
    }
}
