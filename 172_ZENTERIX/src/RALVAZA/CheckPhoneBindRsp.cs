/*
 * Response to the phone-binding check. It pairs the common response header at JCE tag 0 with an
 * integer status at tag 1, and WriteTo, ReadFrom and Display all walk the two fields in that tag
 * order.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA
{
    public sealed class CheckPhoneBindRsp : JceStruct
    {
        public CommResponseHeader header { get; set; }

        public int status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(header, 0);
            _os.Write(_status, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            header = _is.Read(header, 0, false);
            // Neither tag is required, so a missing status keeps its prior value, which is 0 on a
            // fresh object.
            _status = _is.Read(_status, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(header, "header");
            _ds.Display(_status, "status");
        }

        private int _status;
    }
}
