/*
 * Carries a result as a JCE struct: iCode at tag 0, a log message at tag 1 and a user-facing
 * message at tag 2. WriteTo and ReadFrom must keep the same tag-to-field mapping.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GFRspCode : JceStruct
    {
        /// <summary>
        /// Stays 0 until set, and also after ReadFrom if tag 0 is missing from the stream.
        /// </summary>
        private int _iCode;
        public int iCode
        {
            get { return _iCode; }
            set { _iCode = value; }
        }
        private string _sLogMsg = "";
        public string sLogMsg
        {
            get { return _sLogMsg; }
            set { _sLogMsg = value; }
        }
        private string _sUsrMsg = "";
        public string sUsrMsg
        {
            get { return _sUsrMsg; }
            set { _sUsrMsg = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // The int is written without the extra boolean argument that the string writes pass.
            _os.Write(iCode, 0);
            _os.Write(sLogMsg, 1, true);
            _os.Write(sUsrMsg, 2, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // All three reads are optional, so a partial message leaves the missing fields at
            // their prior values.
            iCode = _is.Read(iCode, 0, false);
            sLogMsg = _is.Read(sLogMsg, 1, false);
            sUsrMsg = _is.Read(sUsrMsg, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sLogMsg, "sLogMsg");
            _ds.Display(sUsrMsg, "sUsrMsg");
        }
    }
}
