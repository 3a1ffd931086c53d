/*
 * Serializable message with a string sFlvToken on Jce tag 0 and an integer iExpireTime on tag 1.
 * WriteTo encodes them, ReadFrom decodes them from the same tags, and Display prints them.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetCdnTokenExRsp : Wup.Jce.JceStruct
    {
        public GetCdnTokenExRsp()
        {
        }

        string _sFlvToken = "";
        public string sFlvToken
        {
            get { return _sFlvToken; }
            set { _sFlvToken = value; }
        }
        int _iExpireTime = 0;
        public int iExpireTime
        {
            get { return _iExpireTime; }
            set { _iExpireTime = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sFlvToken,0,true);
            _os.Write(this.iExpireTime,1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The reads are optional: when a tag is omitted, sFlvToken stays empty and iExpireTime
            // stays 0. An absent value therefore looks the same as an explicit empty or zero one.
            this.sFlvToken= _is.Read(this.sFlvToken,0,false);
            this.iExpireTime= _is.Read(this.iExpireTime,1,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sFlvToken, "sFlvToken");
            _ds.Display(this.iExpireTime, "iExpireTime");
        }
    }
}
