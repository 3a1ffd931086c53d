/*
 * Defines serialisable data structs for activity preconditions and prizes, each deriving from
 * JceStruct and overriding WriteTo, ReadFrom and Display. All three methods walk the same fields
 * in the same order under fixed numeric tags. CommonPrizeInfo nests an OuterPrizeInfo at tag 11,
 * and OuterPrizeInfo holds a list of OuterPrizeInfoContent, so writing or reading a prize recurses
 * through those structs on the same stream. The tag numbers, not the property names, are the wire
 * contract: a field's tag in WriteTo must equal its tag in ReadFrom, and any peer reading the same
 * bytes depends on them. String members start out empty, while lists, maps and nested structs stay
 * null until assigned or read.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;
using Wup.Jce;

namespace ActTask
{
    /// <summary>
    /// Precondition record with an integer type code at tag 0, a string-to-string parameter map at
    /// tag 1 and three display strings at tags 2 to 4.
    /// </summary>
    public sealed class ActPreCondition : JceStruct
    {
        private int _conditionType;
        public int conditionType
        {
            get { return _conditionType; }
            set { _conditionType = value; }
        }
        /// <summary>
        /// Has no initializer, so it is null on a new instance until it is set or filled by
        /// ReadFrom, and WriteTo passes it to the stream as is.
        /// </summary>
        public Dictionary<string, string> conditionParams { get; set; }

        /// <summary>
        /// The string backing fields are initialised so that an instance never exposes null for
        /// these properties unless a caller assigns null.
        /// </summary>
        private string _tip = "";
        public string tip
        {
            get { return _tip; }
            set { _tip = value; }
        }
        private string _jumpUrl = "";
        public string jumpUrl
        {
            get { return _jumpUrl; }
            set { _jumpUrl = value; }
        }
        private string _buttonDesc = "";
        public string buttonDesc
        {
            get { return _buttonDesc; }
            set { _buttonDesc = value; }
        }

        /// <summary>
        /// Fields go out in ascending tag order 0 to 4; only the string writes pass the extra true
        /// argument, the int and the map do not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(conditionType, 0);
            _os.Write(conditionParams, 1);
            _os.Write(tip, 2, true);
            _os.Write(jumpUrl, 3, true);
            _os.Write(buttonDesc, 4, true);
        }
        /// <summary>
        /// Each tag is read back with the current property value passed in and false as the last
        /// argument, so an absent optional tag leaves the field as it was: on a fresh instance a
        /// missing tag 2 leaves tip empty.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            conditionType = _is.Read(conditionType, 0, false);
            // The map read returns object and is cast directly, so a value of another type throws
            // InvalidCastException instead of becoming null.
            conditionParams = (Dictionary<string, string>)_is.Read(conditionParams, 1, false);
            tip = _is.Read(tip, 2, false);
            jumpUrl = _is.Read(jumpUrl, 3, false);
            buttonDesc = _is.Read(buttonDesc, 4, false);
        }
        /// <summary>
        /// Appends a readable dump to the caller's StringBuilder; _level goes to JceDisplayer, and
        /// the labels follow the write order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ssd = new JceDisplayer(_os, _level);
            _ssd.Display(conditionType, "conditionType");
            _ssd.Display(conditionParams, "conditionParams");
            _ssd.Display(tip, "tip");
            _ssd.Display(jumpUrl, "jumpUrl");
            _ssd.Display(buttonDesc, "buttonDesc");
        }
    }

    /// <summary>
    /// Prize record with fifteen serialised members on tags 0 to 3 and 5 to 15; tag 4 is used by
    /// neither WriteTo nor ReadFrom.
    /// </summary>
    public sealed class CommonPrizeInfo : JceStruct
    {
        private int _moduleId;
        private int _prizeId;
        private int _prizeType;
        private string _prizeName = "";
        private int _recordId;
        private int _winTime;
        private int _status;
        private string _virtualAccount = "";
        private string _virtualCode = "";
        private string _prizeImg = "";
        private int _prizeCount;
        private int _prizeUsedCount;
        public int moduleId
        {
            get
            {
                return _moduleId;
            }
            set
            {
                _moduleId = value;
            }
        }
        public int prizeId
        {
            get
            {
                return _prizeId;
            }
            set
            {
                _prizeId = value;
            }
        }
        public int prizeType
        {
            get
            {
                return _prizeType;
            }
            set
            {
                _prizeType = value;
            }
        }
        public string prizeName
        {
            get
            {
                return _prizeName;
            }
            set
            {
                _prizeName = value;
            }
        }
        public int recordId
        {
            get
            {
                return _recordId;
            }
            set
            {
                _recordId = value;
            }
        }
        public int winTime
        {
            get
            {
                return _winTime;
            }
            set
            {
                _winTime = value;
            }
        }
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
        public string virtualAccount
        {
            get
            {
                return _virtualAccount;
            }
            set
            {
                _virtualAccount = value;
            }
        }
        public string virtualCode
        {
            get
            {
                return _virtualCode;
            }
            set
            {
                _virtualCode = value;
            }
        }
        public string prizeImg
        {
            get
            {
                return _prizeImg;
            }
            set
            {
                _prizeImg = value;
            }
        }
        /// <summary>
        /// Nested struct with no initializer; it is written at tag 11 and stays null until assigned
        /// or read.
        /// </summary>
        public OuterPrizeInfo outerPrizeInfo { get; set; }
        public int prizeCount
        {
            get
            {
                return _prizeCount;
            }
            set
            {
                _prizeCount = value;
            }
        }
        public int prizeUsedCount
        {
            get
            {
                return _prizeUsedCount;
            }
            set
            {
                _prizeUsedCount = value;
            }
        }
        /// <summary>
        /// The content list and the extra-parameter map are likewise null on a new instance and are
        /// handed to the stream unchanged at tags 14 and 15.
        /// </summary>
        public List<PrizeInfoContent> prizeContents { get; set; }

        public Dictionary<string, string> prizeExtraParam { get; set; }

        /// <summary>
        /// The gap at tag 4 lets recordId sit at 5 on both sides; a new field needs a tag neither
        /// this method nor ReadFrom already uses, or existing data would be decoded into the wrong
        /// member.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(moduleId, 0);
            _os.Write(prizeId, 1);
            _os.Write(prizeType, 2);
            _os.Write(prizeName, 3, true);
            _os.Write(recordId, 5);
            _os.Write(winTime, 6);
            _os.Write(status, 7);
            _os.Write(virtualAccount, 8, true);
            _os.Write(virtualCode, 9, true);
            _os.Write(prizeImg, 10, true);
            _os.Write(outerPrizeInfo, 11);
            _os.Write(prizeCount, 12);
            _os.Write(prizeUsedCount, 13);
            _os.Write(prizeContents, 14);
            _os.Write(prizeExtraParam, 15);
        }
        /// <summary>
        /// Tags here mirror WriteTo one for one; if a peer omits tag 3, prizeName keeps its prior
        /// value, which is empty on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            moduleId = _is.Read(moduleId, 0, false);
            prizeId = _is.Read(prizeId, 1, false);
            prizeType = _is.Read(prizeType, 2, false);
            prizeName = _is.Read(prizeName, 3, false);
            recordId = _is.Read(recordId, 5, false);
            winTime = _is.Read(winTime, 6, false);
            status = _is.Read(status, 7, false);
            virtualAccount = _is.Read(virtualAccount, 8, false);
            virtualCode = _is.Read(virtualCode, 9, false);
            prizeImg = _is.Read(prizeImg, 10, false);
            // The nested struct, list and map reads use direct casts, so a mismatched decoded type
            // throws rather than yielding null.
            outerPrizeInfo = (OuterPrizeInfo)_is.Read(outerPrizeInfo, 11, false);
            prizeCount = _is.Read(prizeCount, 12, false);
            prizeUsedCount = _is.Read(prizeUsedCount, 13, false);
            prizeContents = (List<PrizeInfoContent>)_is.Read(prizeContents, 14, false);
            prizeExtraParam = (Dictionary<string, string>)_is.Read(prizeExtraParam, 15, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ssd = new JceDisplayer(_os, _level);
            _ssd.Display(moduleId, "moduleId");
            _ssd.Display(prizeId, "prizeId");
            _ssd.Display(prizeType, "prizeType");
            _ssd.Display(prizeName, "prizeName");
            _ssd.Display(recordId, "recordId");
            _ssd.Display(winTime, "winTime");
            _ssd.Display(status, "status");
            _ssd.Display(virtualAccount, "virtualAccount");
            _ssd.Display(virtualCode, "virtualCode");
            _ssd.Display(prizeImg, "prizeImg");
            _ssd.Display(outerPrizeInfo, "outerPrizeInfo");
            _ssd.Display(prizeCount, "prizeCount");
            _ssd.Display(prizeUsedCount, "prizeUsedCount");
            _ssd.Display(prizeContents, "prizeContents");
            _ssd.Display(prizeExtraParam, "prizeExtraParam");
        }
    }

    /// <summary>
    /// Nested prize detail with a 64-bit id, type and status codes, two int time values, a content
    /// list and a parameter map on tags 0 to 6.
    /// </summary>
    public sealed class OuterPrizeInfo : JceStruct
    {
        /// <summary>
        /// The id is the only 64-bit field in this struct; the other scalars are int.
        /// </summary>
        private long _outerPrizeId;
        private int _outerPrizeType;
        private int _outerPrizeStatus;
        private int _effectiveStartTime;
        private int _effectiveEndTime;
        public long outerPrizeId
        {
            get
            {
                return _outerPrizeId;
            }
            set
            {
                _outerPrizeId = value;
            }
        }
        public int outerPrizeType
        {
            get
            {
                return _outerPrizeType;
            }
            set
            {
                _outerPrizeType = value;
            }
        }
        public int outerPrizeStatus
        {
            get
            {
                return _outerPrizeStatus;
            }
            set
            {
                _outerPrizeStatus = value;
            }
        }
        public int effectiveStartTime
        {
            get
            {
                return _effectiveStartTime;
            }
            set
            {
                _effectiveStartTime = value;
            }
        }
        public int effectiveEndTime
        {
            get
            {
                return _effectiveEndTime;
            }
            set
            {
                _effectiveEndTime = value;
            }
        }
        /// <summary>
        /// Both collections have no initializer and are null until set or read; WriteTo writes them
        /// at tags 5 and 6 as they are.
        /// </summary>
        public List<OuterPrizeInfoContent> contents { get; set; }
        public Dictionary<string, string> packParam { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(outerPrizeId, 0);
            _os.Write(outerPrizeType, 1);
            _os.Write(outerPrizeStatus, 2);
            _os.Write(effectiveStartTime, 3);
            _os.Write(effectiveEndTime, 4);
            _os.Write(contents, 5);
            _os.Write(packParam, 6);
        }
        /// <summary>
        /// Reads tags 0 to 6 in the same order they were written, keeping the current value
        /// whenever a tag is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            outerPrizeId = _is.Read(outerPrizeId, 0, false);
            outerPrizeType = _is.Read(outerPrizeType, 1, false);
            outerPrizeStatus = _is.Read(outerPrizeStatus, 2, false);
            effectiveStartTime = _is.Read(effectiveStartTime, 3, false);
            effectiveEndTime = _is.Read(effectiveEndTime, 4, false);
            contents = (List<OuterPrizeInfoContent>)_is.Read(contents, 5, false);
            packParam = (Dictionary<string, string>)_is.Read(packParam, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ssd = new JceDisplayer(_os, _level);
            _ssd.Display(outerPrizeId, "outerPrizeId");
            _ssd.Display(outerPrizeType, "outerPrizeType");
            _ssd.Display(outerPrizeStatus, "outerPrizeStatus");
            _ssd.Display(effectiveStartTime, "effectiveStartTime");
            _ssd.Display(effectiveEndTime, "effectiveEndTime");
            _ssd.Display(contents, "contents");
            _ssd.Display(packParam, "packParam");
        }
    }

    /// <summary>
    /// Name and image pair stored in OuterPrizeInfo.contents, serialised at tags 0 and 1.
    /// </summary>
    public sealed class OuterPrizeInfoContent : JceStruct
    {
        private string _contentName = "";
        private string _contentImg = "";
        public string contentName
        {
            get
            {
                return _contentName;
            }
            set
            {
                _contentName = value;
            }
        }
        public string contentImg
        {
            get
            {
                return _contentImg;
            }
            set
            {
                _contentImg = value;
            }
        }

        /// <summary>
        /// Both members are strings, so both writes pass the extra true argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(contentName, 0, true);
            _os.Write(contentImg, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            contentName = _is.Read(contentName, 0, false);
            contentImg = _is.Read(contentImg, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ssd = new JceDisplayer(_os, _level);
            _ssd.Display(contentName, "contentName");
            _ssd.Display(contentImg, "contentImg");
        }
    }
}
