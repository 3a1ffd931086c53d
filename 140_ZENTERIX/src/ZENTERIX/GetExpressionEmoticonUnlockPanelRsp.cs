/*
 * Holds a reply of six fields: iRetCode, lPackageId, sPackagesName, a list of EmoticonUnlockInfo,
 * iPackageType and a list of strings. WriteTo sends them under tags 0 to 5 in declaration order,
 * and ReadFrom decodes the same tags into the same properties. Display prints each field by name
 * at the given level.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;

namespace ZENTERIX {
    public sealed class GetExpressionEmoticonUnlockPanelRsp : JceStruct {

        private int _iRetCode = (int)0;
        public int iRetCode {
            get {
                return _iRetCode;
            }
            set {
                _iRetCode = value;
            }
        }

        private long _lPackageId = (long)0;
        public long lPackageId {
            get {
                return _lPackageId;
            }
            set {
                _lPackageId = value;
            }
        }

        /// <summary>
        /// Tag 2, not the property name, is what identifies this field on the wire, so a rename
        /// does not change the encoding.
        /// </summary>
        private string _sPackagesName = "";
        public string sPackagesName {
            get {
                return _sPackagesName;
            }
            set {
                _sPackagesName = value;
            }
        }

        /// <summary>
        /// A list that stays null until it is assigned or read in, as does vEmoticon; the cast in
        /// ReadFrom restores its List&lt;EmoticonUnlockInfo&gt; type.
        /// </summary>
        public List<EmoticonUnlockInfo> tUnlockInfo {
            get;
            set;
        }

        private int _iPackageType = (int)0;
        public int iPackageType {
            get {
                return _iPackageType;
            }
            set {
                _iPackageType = value;
            }
        }

        public List<string> vEmoticon {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(iRetCode, 0);
            _os.Write(lPackageId, 1);
            _os.Write(sPackagesName, 2);
            _os.Write(tUnlockInfo, 3);
            _os.Write(iPackageType, 4);
            _os.Write(vEmoticon, 5);
        }

        /// <summary>
        /// Reads in tag order 0 to 5. A reordered or renumbered tag here must be matched in
        /// WriteTo, or the fields would no longer round-trip.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            iRetCode = _is.Read(iRetCode, 0, false);
            lPackageId = _is.Read(lPackageId, 1, false);
            sPackagesName = _is.Read(sPackagesName, 2, false);
            tUnlockInfo = (List<EmoticonUnlockInfo>)_is.Read(tUnlockInfo, 3, false);
            iPackageType = _is.Read(iPackageType, 4, false);
            vEmoticon = (List<string>)_is.Read(vEmoticon, 5, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRetCode, "iRetCode");
            _ds.Display(lPackageId, "lPackageId");
            _ds.Display(sPackagesName, "sPackagesName");
            _ds.Display(tUnlockInfo, "tUnlockInfo");
            _ds.Display(iPackageType, "iPackageType");
            _ds.Display(vEmoticon, "vEmoticon");
        }

    }

}
