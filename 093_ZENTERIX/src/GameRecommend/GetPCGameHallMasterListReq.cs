/*
 * Defines a Jce-serializable request that carries a user identifier and a context string. WriteTo
 * and ReadFrom move the two fields by tags 0 and 1, and Display writes them by name into a
 * StringBuilder.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace GameRecommend
{
    public sealed class GetPCGameHallMasterListReq : JceStruct
    {
        public ZENTERIX.UserId tId { get; set; }
        /// <summary>
        /// Starts as an empty string, so a freshly built request writes an empty context rather
        /// than null.
        /// </summary>
        private string _sContext = "";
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
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.sContext, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // These tags must match WriteTo, 0 for tId and 1 for sContext, or a decoded request
            // puts data in the wrong property.
            this.tId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(this.tId, 0, false);
            this.sContext = _is.Read(this.sContext, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(this.tId, "tId");
            _ds.Display(this.sContext, "sContext");
        }
    }
}
