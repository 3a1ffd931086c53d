/*
 * Serializable message pairing a string sMessage on Jce tag 0 with a nested MakeFriendsPKInfo
 * value tPKInfo on tag 1. WriteTo, ReadFrom and Display handle the two fields in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetMakeFriendsPKInfoRsp : Wup.Jce.JceStruct
    {
        public GetMakeFriendsPKInfoRsp()
        {
        }

        string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        /// <summary>
        /// Has no initializer, so it is null until it is assigned or decoded. ReadFrom passes it as
        /// the pattern for tag 1 and casts the result.
        /// </summary>
        public ZENTERIX.MakeFriendsPKInfo tPKInfo { get; set; }
        
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage,0,true);
            _os.Write(this.tPKInfo,1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage= _is.Read(this.sMessage,0,false);
            this.tPKInfo= (ZENTERIX.MakeFriendsPKInfo)_is.Read(this.tPKInfo,1,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.tPKInfo, "tPKInfo");
        }
    }
}
