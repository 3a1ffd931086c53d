/*
 * Holds one relation record for a user id: a relation code plus five int time fields. It moves
 * between memory and the Jce tagged binary format. WriteTo emits each field under a fixed tag from
 * 0 to 5, and ReadFrom reads the same tags back in the same order. Display dumps the fields as
 * labeled text.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class RelationItem : JceStruct
    {
        /// <summary>
        /// All backing fields start at zero, so a newly constructed item encodes as all zeros until
        /// its properties are set.
        /// </summary>
        private long _lUid;
        private int _iRelation;
        private int _iSubscribeToTime;
        private int _iSubscribeFromTime;
        private int _iBlackTime;
        private int _iModifyTime;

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

        /// <summary>
        /// Tags 0 to 5 identify each field in the encoded bytes and must match ReadFrom one for
        /// one. Renumbering one makes existing encoded data land in a different property.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iRelation, 1);
            _os.Write(iSubscribeToTime, 2);
            _os.Write(iSubscribeFromTime, 3);
            _os.Write(iBlackTime, 4);
            _os.Write(iModifyTime, 5);
        }

        /// <summary>
        /// Each read passes the property's current value in as its default and marks the tag as
        /// optional with false. A stream that omits a tag therefore leaves that property as it was,
        /// which is zero on a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(lUid, 0, false);
            this.iRelation = _is.Read(iRelation, 1, false);
            this.iSubscribeToTime = _is.Read(iSubscribeToTime, 2, false);
            this.iSubscribeFromTime = _is.Read(iSubscribeFromTime, 3, false);
            this.iBlackTime = _is.Read(iBlackTime, 4, false);
            this.iModifyTime = _is.Read(iModifyTime, 5, false);
        }

        /// <summary>
        /// _level is handed to JceDisplayer as the nesting depth, so this item can be printed
        /// inside a parent struct's dump; the labels repeat the property names.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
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
}
