/*
 * Carries one box record of nineteen fields (integers, longs, strings, two dictionaries and a byte
 * list) and serializes it in the Jce tagged format. WriteTo and ReadFrom use the same tag for each
 * property, so they must be edited together. Display appends the same fields, in the same order,
 * to a StringBuilder. Tags 0 to 3 repeat the layout of BoxTaskInfo, and after that the numbering
 * skips 13, 17, 18, 20 and 22.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class CustomBoxInfo : JceStruct
    {
        public int iStat { get; set; } = 0;

        private int _iItemType = 0;
        public int iItemType
        {
            get
            {
                return _iItemType;
            }
            set
            {
                _iItemType = value;
            }
        }

        private int _iItemCount = 0;
        public int iItemCount
        {
            get
            {
                return _iItemCount;
            }
            set
            {
                _iItemCount = value;
            }
        }

        private int _iRewardLevel = 0;
        public int iRewardLevel
        {
            get
            {
                return _iRewardLevel;
            }
            set
            {
                _iRewardLevel = value;
            }
        }

        /// <summary>
        /// lTime, lExp and lPoint are longs, so they go through the long overloads of Write and
        /// Read. Changing one of them to int would change which overload is chosen on both sides.
        /// </summary>
        private long _lTime = 0;
        public long lTime
        {
            get
            {
                return _lTime;
            }
            set
            {
                _lTime = value;
            }
        }

        private int _iBoxId = 0;
        public int iBoxId
        {
            get
            {
                return _iBoxId;
            }
            set
            {
                _iBoxId = value;
            }
        }

        private int _iCardId = 0;
        public int iCardId
        {
            get
            {
                return _iCardId;
            }
            set
            {
                _iCardId = value;
            }
        }

        private string _sBoxIcon = "";
        public string sBoxIcon
        {
            get
            {
                return _sBoxIcon;
            }
            set
            {
                _sBoxIcon = value;
            }
        }

        private string _sBoxNormalIcon = "";
        public string sBoxNormalIcon
        {
            get
            {
                return _sBoxNormalIcon;
            }
            set
            {
                _sBoxNormalIcon = value;
            }
        }

        private string _sTemplateName = "";
        public string sTemplateName
        {
            get
            {
                return _sTemplateName;
            }
            set
            {
                _sTemplateName = value;
            }
        }

        /// <summary>
        /// The string properties start as empty strings, but mExtends has no initializer, so it is
        /// null until it is assigned or read.
        /// </summary>
        public Dictionary<string, string> mExtends { get; set; }

        private int _iActId = 0;
        public int iActId
        {
            get
            {
                return _iActId;
            }
            set
            {
                _iActId = value;
            }
        }

        private int _iPriority = 0;
        public int iPriority
        {
            get
            {
                return _iPriority;
            }
            set
            {
                _iPriority = value;
            }
        }

        /// <summary>
        /// mAward maps int keys to int values. Like mExtends and vData, it starts as null.
        /// </summary>
        public Dictionary<int, int> mAward { get; set; }

        private long _lExp = 0;
        public long lExp
        {
            get
            {
                return _lExp;
            }
            set
            {
                _lExp = value;
            }
        }

        private long _lPoint = 0;
        public long lPoint
        {
            get
            {
                return _lPoint;
            }
            set
            {
                _lPoint = value;
            }
        }

        private string _sBussinessId = "";
        public string sBussinessId
        {
            get
            {
                return _sBussinessId;
            }
            set
            {
                _sBussinessId = value;
            }
        }

        private int _isLinkLogic = 0;
        public int isLinkLogic
        {
            get
            {
                return _isLinkLogic;
            }
            set
            {
                _isLinkLogic = value;
            }
        }

        /// <summary>
        /// vData holds raw bytes as a List&lt;Byte&gt; rather than an array, and it is null until
        /// set.
        /// </summary>
        public List<Byte> vData { get; set; }

        /// <summary>
        /// Writes fields in ascending tag order. Tags 13, 17, 18, 20 and 22 are not used, so a new
        /// field needs a tag that ReadFrom uses in the same way.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iStat, 0);
            _os.Write(iItemType, 1);
            _os.Write(iItemCount, 2);
            _os.Write(iRewardLevel, 3);
            _os.Write(lTime, 4);
            _os.Write(iBoxId, 5);
            _os.Write(iCardId, 6);
            // Only the string writes pass the extra false argument. The numeric and collection
            // writes take just the value and the tag.
            _os.Write(sBoxIcon, 7, false);
            _os.Write(sBoxNormalIcon, 8, false);
            _os.Write(sTemplateName, 9, false);
            _os.Write(mExtends, 10);
            _os.Write(iActId, 11);
            _os.Write(iPriority, 12);
            _os.Write(mAward, 14);
            _os.Write(lExp, 15);
            _os.Write(lPoint, 16);
            _os.Write(sBussinessId, 19, false);
            _os.Write(isLinkLogic, 21);
            _os.Write(vData, 23);
        }

        /// <summary>
        /// Reads in the same tag order as WriteTo, and no field is required. A missing tag leaves
        /// the property at the value it held before the call; for example, iBoxId stays 0 on a
        /// fresh instance when tag 5 is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iStat = _is.Read(iStat, 0, false);
            iItemType = _is.Read(iItemType, 1, false);
            iItemCount = _is.Read(iItemCount, 2, false);
            iRewardLevel = _is.Read(iRewardLevel, 3, false);
            lTime = _is.Read(lTime, 4, false);
            iBoxId = _is.Read(iBoxId, 5, false);
            iCardId = _is.Read(iCardId, 6, false);
            sBoxIcon = _is.Read(sBoxIcon, 7, false);
            sBoxNormalIcon = _is.Read(sBoxNormalIcon, 8, false);
            sTemplateName = _is.Read(sTemplateName, 9, false);
            // The collection overload of Read returns object, so its result is cast back to the
            // property's type here and again for tags 14 and 23.
            mExtends = (Dictionary<string, string>)_is.Read(mExtends, 10, false);
            iActId = _is.Read(iActId, 11, false);
            iPriority = _is.Read(iPriority, 12, false);
            mAward = (Dictionary<int, int>)_is.Read(mAward, 14, false);
            lExp = _is.Read(lExp, 15, false);
            lPoint = _is.Read(lPoint, 16, false);
            sBussinessId = _is.Read(sBussinessId, 19, false);
            isLinkLogic = _is.Read(isLinkLogic, 21, false);
            vData = (List<Byte>)_is.Read(vData, 23, false);
        }

        /// <summary>
        /// Uses one JceDisplayer, built with the caller's StringBuilder and level, to append every
        /// field with its name in WriteTo order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iStat, "iStat");
            _ds.Display(iItemType, "iItemType");
            _ds.Display(iItemCount, "iItemCount");
            _ds.Display(iRewardLevel, "iRewardLevel");
            _ds.Display(lTime, "lTime");
            _ds.Display(iBoxId, "iBoxId");
            _ds.Display(iCardId, "iCardId");
            _ds.Display(sBoxIcon, "sBoxIcon");
            _ds.Display(sBoxNormalIcon, "sBoxNormalIcon");
            _ds.Display(sTemplateName, "sTemplateName");
            _ds.Display(mExtends, "mExtends");
            _ds.Display(iActId, "iActId");
            _ds.Display(iPriority, "iPriority");
            _ds.Display(mAward, "mAward");
            _ds.Display(lExp, "lExp");
            _ds.Display(lPoint, "lPoint");
            _ds.Display(sBussinessId, "sBussinessId");
            _ds.Display(isLinkLogic, "isLinkLogic");
            _ds.Display(vData, "vData");
        }
    }

}
