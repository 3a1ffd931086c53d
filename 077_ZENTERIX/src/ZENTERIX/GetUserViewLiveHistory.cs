/*
 * Defines a request/response pair of Jce structs for a user's live-viewing history. Each struct
 * writes its fields by tag number and reads them back under the same tags. Every read is optional,
 * so an absent tag keeps the property's current value. The response carries a message, a list of
 * records, an integer flag and a context string, and both structs expose sContext.
 */
using System.Collections.Generic;

using Wup.Jce;



namespace ZENTERIX

{

    /// <summary>

    /// 获取浏览记录

    /// </summary>

    public sealed class GetUserViewLiveHistoryReq : JceStruct

    {

        public UserId tId { get; set; }

        public string sContext

        {

            get

            {

                return this._sContext;

            }

            set

            {

                this._sContext = value;

            }

        }

        public override void WriteTo(JceOutputStream _os)

        {

            // Tags 0 and 2 are used and tag 1 is skipped; the peer must expect the same numbers,
            // since a Jce field is matched by its tag, not by its position.
            _os.Write((JceStruct)this.tId, 0);

            _os.Write(this.sContext, 2, false);

        }

        public override void ReadFrom(JceInputStream _is)

        {

            this.tId = _is.Read<UserId>(this.tId, 0, false);

            this.sContext = _is.Read(this.sContext, 2, false);

        }

        public override void Display(System.Text.StringBuilder _os, int _level)

        {

            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.tId, "tId");

            _ds.Display(this.sContext, "sContext");

        } 

        /// <summary>
        /// Starts as an empty string, so sContext reads as "" rather than null until it is set or
        /// read.
        /// </summary>
        private string _sContext = "";

    }

    public sealed class GetUserViewLiveHistoryRsp : JceStruct

    {

        public string sMessage

        {

            get

            {

                return this._sMessage;

            }

            set

            {

                this._sMessage = value;

            }

        }

        public List<UserViewLiveRecord> vRecord { get; set; }

        private int _iHasMore;

        public int iHasMore

        {

            get

            {

                return this._iHasMore;

            }

            set

            {

                this._iHasMore = value;

            }

        }

        public string sContext

        {

            get

            {

                return this._sContext;

            }

            set

            {

                this._sContext = value;

            }

        }

        public override void WriteTo(JceOutputStream _os)

        {

            _os.Write(this.sMessage, 0, false);

            // Passed as object, so the Write overload that dispatches on the runtime type handles
            // the list.
            _os.Write((object)this.vRecord, 1);

            _os.Write(this.iHasMore, 2);

            _os.Write(this.sContext, 3, false);

        }

        public override void ReadFrom(JceInputStream _is)

        {

            this.sMessage = _is.Read(this.sMessage, 0, false);

            // If tag 1 is absent, vRecord keeps its current value, which is null for a fresh
            // instance.
            this.vRecord = _is.Read<List<UserViewLiveRecord>>(this.vRecord, 1, false);

            this.iHasMore = _is.Read(this.iHasMore, 2, false);

            this.sContext = _is.Read(this.sContext, 3, false);

        }

        public override void Display(System.Text.StringBuilder _os, int _level)

        {

            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.sMessage, "sMessage");

            _ds.Display(this.vRecord, "vRecord");

            _ds.Display(this.iHasMore, "iHasMore");

            _ds.Display(this.sContext, "sContext");

        }

        private string _sMessage = "";

        private string _sContext = "";

    }

}
