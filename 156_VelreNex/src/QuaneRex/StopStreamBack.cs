/*
 * Pairs a long lPid at tag 0 with a string sContext at tag 1; FirstVideoRenderFrameInfo keeps the
 * same two values, but there sContext sits at tag 4.
 */
namespace QuaneRex
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class StopStreamBack : JceStruct
    {
        public StopStreamBack()
        {
        }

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

        public string sContext
        {
            get
            {
                return _sContext;
            }
            set
            {
                _sContext = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) 
        {
            // lPid goes out through the long overload and sContext through the string overload
            // with the extra false argument, the same call shape every string field in these
            // records uses.
            _os.Write(lPid, 0);
            _os.Write(sContext, 1, false);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            lPid = _is.Read(lPid, 0, false);
            sContext = _is.Read(sContext, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(sContext, "sContext");
        }

        private long _lPid;
        private string _sContext = "";
    }
}
