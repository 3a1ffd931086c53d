/*
 * Response message holding a numeric result code, a text message and a TGetChannelActiveProfiles
 * payload, encoded as Jce tags 0, 1 and 2. WriteTo and ReadFrom must use the same tag for each
 * field, and Display prints each field by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetChannelActiveProfilesRsp : JceStruct
    {
        private int _iCode;

        /// <summary>
        /// Starts as an empty string so a new instance has a non-null message before anything is
        /// assigned or read.
        /// </summary>
        private string _sMessage = "";

        public int iCode 
        { 
            get
            {
                return _iCode;
            }
            set
            {
                _iCode = value;
            }
        }

        public string sMessage 
        { 
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }

        public TGetChannelActiveProfiles tData 
        { 
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(sMessage, 1, true);
            _os.Write(tData, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes false, so the tag is optional and input without it leaves the
            // current value in place.
            iCode = _is.Read(iCode, 0, false);
            sMessage = _is.Read(sMessage, 1, false);
            tData = (TGetChannelActiveProfiles)_is.Read(tData, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMessage, "sMessage");
            _ds.Display(tData, "tData");
        }
    }
}
