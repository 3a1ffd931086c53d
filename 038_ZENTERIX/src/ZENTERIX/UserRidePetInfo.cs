/*
 * Describes a user's ride-pet as a JCE struct of eleven tagged fields, tags 0 to 10, the last
 * being a string-to-string map of extra details. WriteTo, ReadFrom and Display walk the fields in
 * the same tag order, so a new field needs a new tag in all three. The scalar fields start at zero
 * or an empty string. The map has no initialiser and stays null until it is set or read.
 * VipEnterBanner nests this struct on its tag 15.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// 骑宠信息
    /// </summary>
    public sealed class UserRidePetInfo : JceStruct {
        private long _lPetId			= 0L;
        private string _sPetName		= "";
        private string _sPetAction		= "";
        private int _iPetFlag			= 0;
        private int _iWeight			= 0;
        private int _iRideFlag			= 0;
        /// <summary>
        /// lBeginTs and lEndTs are 64-bit values on tags 6 and 7. The struct only carries them and
        /// enforces no relation between the two.
        /// </summary>
        private long _lBeginTs			= 0L;
        private long _lEndTs			= 0L;
        private int _iSourceType		= 0;
        private int _iPetType			= 0;

        public long lPetId {
            get {
                return _lPetId;
            }
            set {
                _lPetId = value;
            }
        }

        public string sPetName {
            get {
                return _sPetName;
            }
            set {
                _sPetName = value;
            }
        }

        public string sPetAction {
            get {
                return _sPetAction;
            }
            set {
                _sPetAction = value;
            }
        }

        public int iPetFlag {
            get {
                return _iPetFlag;
            }
            set {
                _iPetFlag = value;
            }
        }

        public int iWeight {
            get {
                return _iWeight;
            }
            set {
                _iWeight = value;
            }
        }

        public int iRideFlag {
            get {
                return _iRideFlag;
            }
            set {
                _iRideFlag = value;
            }
        }

        public long lBeginTs {
            get {
                return _lBeginTs;
            }
            set {
                _lBeginTs = value;
            }
        }

        public long lEndTs {
            get {
                return _lEndTs;
            }
            set {
                _lEndTs = value;
            }
        }

        public int iSourceType {
            get {
                return _iSourceType;
            }
            set {
                _iSourceType = value;
            }
        }

        public int iPetType {
            get {
                return _iPetType;
            }
            set {
                _iPetType = value;
            }
        }

        /// <summary>
        /// Sent as a JCE map on tag 10. ReadFrom casts the object the stream returns back to
        /// Dictionary&lt;string, string&gt;.
        /// </summary>
        public Dictionary<string, string> mPetDetail {
            get;
            set;
        }

        /// <summary>
        /// Writes tags 0 to 10 in ascending order, with the map last on tag 10.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lPetId, 0);
            _os.Write(sPetName, 1, true);
            _os.Write(sPetAction, 2, true);
            _os.Write(iPetFlag, 3);
            _os.Write(iWeight, 4);
            _os.Write(iRideFlag, 5);
            _os.Write(lBeginTs, 6);
            _os.Write(lEndTs, 7);
            _os.Write(iSourceType, 8);
            _os.Write(iPetType, 9);
            _os.Write(mPetDetail, 10);
        }

        /// <summary>
        /// All eleven reads are optional: each passes its current value as the default and false as
        /// the required flag. A payload that stops at tag 9 leaves mPetDetail as it was, which is
        /// null on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lPetId = _is.Read(lPetId,0, false);
            sPetName = _is.Read(sPetName,1, false);
            sPetAction = _is.Read(sPetAction,2, false);
            iPetFlag = _is.Read(iPetFlag,3, false);
            iWeight = _is.Read(iWeight,4, false);
            iRideFlag = _is.Read(iRideFlag,5, false);
            lBeginTs = _is.Read(lBeginTs,6, false);
            lEndTs = _is.Read(lEndTs,7, false);
            iSourceType = _is.Read(iSourceType,8, false);
            iPetType = _is.Read(iPetType,9, false);
            mPetDetail = (Dictionary<string, string>)_is.Read(mPetDetail, 10, false);
        }

        /// <summary>
        /// Prints every field by name at the given indent level in tag order, including the map.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPetId, "lPetId");
            _ds.Display(sPetName, "sPetName");
            _ds.Display(sPetAction, "sPetAction");
            _ds.Display(iPetFlag, "iPetFlag");
            _ds.Display(iWeight, "iWeight");
            _ds.Display(iRideFlag, "iRideFlag");
            _ds.Display(lBeginTs, "lBeginTs");
            _ds.Display(lEndTs, "lEndTs");
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(iPetType, "iPetType");
            _ds.Display(mPetDetail, "mPetDetail");
        }
    }
}
