#pragma warning disable 612

using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 用于弹幕中展示头像时 
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "EqualExpressionComparison")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [Serializable]
    public sealed class FansInfo : JceStruct 
    {
        public FansInfo()
        {
        }

        /// <summary>
        /// Every backing field starts at zero, so a fresh instance serializes as all zeros until
        /// its properties are set.
        /// </summary>
        long _lUid = 0L;
        long _lBadgeId = 0L;
        int _iBadgeLevel = 0;
        int _iScore = 0;
        int _iVFlag = 0;
        int _iBadgeType = 0;
        int _iSFFlag = 0;

        public long lUid 
        {
            get {
                return _lUid
                ;}
            set {
                _lUid = value;
            }
        }
        /// <summary>
        /// also use for lBadgeProtocolPid
        /// </summary>
        public long lBadgeId 
        {
            get {
                return _lBadgeId
                ;}
            set {
                _lBadgeId = value;
            }
        }
        public int iBadgeLevel 
        {
            get {
                return _iBadgeLevel
                ;}
            set {
                _iBadgeLevel = value;
            }
        }
        public int iScore 
        {
            get {
                return _iScore
                ;}
            set {
                _iScore = value;
            }
        }
        public int iVFlag 
        {
            get {
                return _iVFlag
                ;}
            set {
                _iVFlag = value;
            }
        }
        public int iBadgeType 
        {
            get {
                return _iBadgeType
                ;}
            set {
                _iBadgeType = value;
            }
        }
        public int iSFFlag 
        {
            get {
                return _iSFFlag
                ;}
            set {
                _iSFFlag = value;
            }
        }

        /// <summary>
        /// Tag numbers are the wire identity of each field: renumbering or reusing one here without
        /// the same change in ReadFrom and in the peer's schema makes values land in the wrong
        /// property.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lBadgeId, 1);
            _os.Write(iBadgeLevel, 2);
            _os.Write(iScore, 3);
            _os.Write(iVFlag, 4);
            _os.Write(iBadgeType, 5);
            _os.Write(iSFFlag, 6);
        }
        
        /// <summary>
        /// Each Read is called with required set to false and with the property's current value,
        /// and tags 0 to 6 here mirror the numbering in WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lBadgeId = _is.Read(lBadgeId, 1, false);
            iBadgeLevel = _is.Read(iBadgeLevel, 2, false);
            iScore = _is.Read(iScore, 3, false);
            iVFlag = _is.Read(iVFlag, 4, false);
            iBadgeType = _is.Read(iBadgeType, 5, false);
            iSFFlag = _is.Read(iSFFlag, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            // The label is "Uid" rather than the property name, so debug output shows this field
            // as Uid.
            _ds.Display(this.lUid, "Uid");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.iBadgeLevel, "iBadgeLevel");
            _ds.Display(this.iScore, "iScore");
            _ds.Display(this.iVFlag, "iVFlag");
            _ds.Display(this.iBadgeType, "iBadgeType");
            _ds.Display(this.iSFFlag, "iSFFlag");
        }
    }
}
#pragma warning restore 612
