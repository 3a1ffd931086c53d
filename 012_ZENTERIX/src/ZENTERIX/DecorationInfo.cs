/*
 * Carries iAppId, iViewType, a byte list vData, a long lSourceId and iType, serialized by WriteTo
 * under Jce tags 0 to 4 in that order. ReadFrom reads them back from the same tags, and Display
 * lists them by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class DecorationInfo : Wup.Jce.JceStruct
    {
        public DecorationInfo()
        {
        }

        int _iAppId = 0;
        public int iAppId
        {
            get { return _iAppId; }
            set { _iAppId = value; }
        }
        int _iViewType = 0;
        public int iViewType
        {
            get { return _iViewType; }
            set { _iViewType = value; }
        }
        /// <summary>
        /// Unlike the value fields, this list has no initializer, so it is null until it is
        /// assigned or decoded. ReadFrom passes its current value as the pattern for tag 2 and
        /// casts the result back to List&lt;byte&gt;.
        /// </summary>
        public List<byte> vData { get; set; }
        
        long _lSourceId = 0;
        public long lSourceId
        {
            get { return _lSourceId; }
            set { _lSourceId = value; }
        }
        int _iType = 0;
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iAppId,0);
            _os.Write(this.iViewType,1);
            _os.Write(this.vData,2);
            _os.Write(this.lSourceId,3);
            _os.Write(this.iType,4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read is optional, so an absent tag keeps the current value, which is 0 for the
            // numbers on a fresh instance.
            this.iAppId= _is.Read(this.iAppId,0,false);
            this.iViewType= _is.Read(this.iViewType,1,false);
            this.vData= (List<byte>)_is.Read(this.vData,2,false);
            this.lSourceId= _is.Read(this.lSourceId,3,false);
            this.iType= _is.Read(this.iType,4,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iAppId, "iAppId");
            _ds.Display(this.iViewType, "iViewType");
            _ds.Display(this.vData, "vData");
            _ds.Display(this.lSourceId, "lSourceId");
            _ds.Display(this.iType, "iType");
        }
    }
}
