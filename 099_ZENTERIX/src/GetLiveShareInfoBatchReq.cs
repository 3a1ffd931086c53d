/*
 * Request message in the Jce tagged format. It carries a user identity, an action string, a
 * presenter id, a list of platform codes and two integer options. WriteTo puts each property under
 * a fixed tag from 0 to 5, and ReadFrom reads the same tags back. Both methods, and the receiving
 * side, must therefore agree on every tag number. Display writes the same fields by name as text.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetLiveShareInfoBatchReq : JceStruct
    {
        public UserId tId
        {
            get;
            set;
        }

        public string sAction
        {
            get
            {
                return _sAction;
            }
            set
            {
                _sAction = value;
            }
        }

        public long lPresenterUid
        {
            get
            {
                return _lPresenterUid;
            }
            set
            {
                _lPresenterUid = value;
            }
        }

        public List<int> vPlatform
        {
            get;
            set;
        }

        public int iScreenShot
        {
            get
            {
                return _iScreenShot;
            }
            set
            {
                _iScreenShot = value;
            }
        }

        public int iFromType
        {
            get
            {
                return _iFromType;
            }
            set
            {
                _iFromType = value;
            }
        }
        /// <summary>
        /// Writes the fields in ascending tag order, 0 through 5. Renumbering a tag here without
        /// changing ReadFrom and the peer would put values into the wrong properties when they are
        /// read.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(sAction, 1, false);
            _os.Write(lPresenterUid, 2);
            _os.Write((object)vPlatform, 3);
            _os.Write(iScreenShot, 4);
            _os.Write(iFromType, 5);
        }

        /// <summary>
        /// Each read passes the current value along with false, which marks the tag as optional. A
        /// tag missing from the stream leaves that property as it was, so on a fresh object sAction
        /// stays empty and the numbers stay 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            sAction = _is.Read(sAction, 1, false);
            lPresenterUid = _is.Read(lPresenterUid, 2, false);
            vPlatform = (List<int>)_is.Read<List<int>>(vPlatform, 3, false);
            iScreenShot = _is.Read(iScreenShot, 4, false);
            iFromType = _is.Read(iFromType, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(tId, "tId");
            _jd.Display(sAction, "sAction");
            _jd.Display(lPresenterUid, "lPresenterUid");
            _jd.Display<int>(vPlatform, "vPlatform");
            _jd.Display(iScreenShot, "iScreenShot");
            _jd.Display(iFromType, "iFromType");
        }

        /// <summary>
        /// The string backing field starts empty rather than null, so a freshly built request
        /// writes an empty action under tag 1.
        /// </summary>
        private string _sAction = "";
        private long _lPresenterUid;
        private int _iScreenShot;
        private int _iFromType;
    }

}
